// Stand-in for the Nirvana .NET client: a realm sends one "channel id" line for each message.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace com.pcbsys.nirvana.client;

public class Session(string url) : IDisposable
{
    TcpClient tcp = new();

    public Topics Topics { get; private set; }

    public void Initialize()
    {
        var uri = new Uri(url);
        tcp.Connect(uri.Host, uri.Port);
        Topics = new Topics(new StreamReader(tcp.GetStream()));
    }

    public void Dispose() => tcp.Dispose();
}

public class Topics(TextReader reader)
{
    public IConsumer CreateConsumer(string channel, string selector, long startEid, bool durable) => new Consumer(channel, reader);
}

public interface IConsumer
{
    event EventHandler<MessageEventArgs> MessageReceived;
}

class Consumer : IConsumer
{
    public event EventHandler<MessageEventArgs> MessageReceived;

    public Consumer(string channel, TextReader reader) => Task.Run(() =>
    {
        for (string line; (line = reader.ReadLine()) != null;)
        {
            var fields = line.Split(' ');
            if (fields[0] == channel)
                MessageReceived?.Invoke(this, new(new(long.Parse(fields[1]))));
        }
    });
}

public class MessageEventArgs(Message message) : EventArgs
{
    public Message Message => message;
}

public class Message(long id)
{
    public long Id => id;
}
