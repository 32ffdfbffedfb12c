/*
 * Subscribes to a channel on a Nirvana server, whose URL and channel name come from the first two
 * command-line arguments, and prints each received message's id. The whole session runs inside the
 * constructor.
 */
using System;
using com.pcbsys.nirvana.client;

namespace GarnoNia.Nirvana.Samples
{
    public class ExChannelSubscriber
    {
        private string url;
        private String channel;

        public ExChannelSubscriber(String rname, String cname)
        {
            url = rname;
            channel = cname;
            start();
        }
        
        private void start()
        {
            Session ses = new Session(url);

            try
            {

                ses.Initialize();

                IConsumer c = ses.Topics.CreateConsumer(channel, null, 0, false);

                c.MessageReceived += (s, e) => { ProcessMessage(e.Message); };

                // Blocks until Enter is pressed, which keeps the consumer receiving; the finally
                // block then disposes the session.
                Console.ReadLine();
                Console.WriteLine("Exiting the application");
            }
            finally
            {
                if (ses != null)
                    ses.Dispose();
            }
        }


        public void ProcessMessage(Message m)
        {
            Console.WriteLine("Message :" + m.Id);
        }



        static void Main(string[] args)
        {
            // Throws IndexOutOfRangeException if fewer than two arguments are given.
            new ExChannelSubscriber(args[0], args[1]);

        }

    }


}
