dotnet build || exit 1
timeout 20 python3 -c "import socket,time;c=socket.create_server(('127.0.0.1',9471)).accept()[0];time.sleep(1);c.sendall(b'news 5\nsport 6\nnews 7\n')" &
sleep 1
o=$( (sleep 3; echo) | dotnet bin/Debug/net10.0/EX.Nirvana.Samples.dll nsp://127.0.0.1:9471 news)
[ "$o" = "$(printf 'Message :5\nMessage :7\nExiting the application')" ] && echo '1 passed, 0 failed' || { echo "$o"; exit 1; }
