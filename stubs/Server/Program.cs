// Starts the server: a listen prefix on 127.0.0.1 and, optionally, the start address it hands out.
using System;
using System.Linq;
using System.Threading;

Server.Start(args[0], args.ElementAtOrDefault(1));
Console.WriteLine("listening on " + args[0]);
Thread.Sleep(Timeout.Infinite);
