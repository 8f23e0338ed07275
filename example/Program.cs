/*
 * Builds a sample player package from the name given on the command line and wraps its serialized
 * bytes in a GameMsg. It then round-trips the message through protobuf bytes and prints what comes
 * back. The package is encoded twice: once by itself into Data, then again as part of the outer
 * message. Decoding undoes these steps in reverse order.
 */
using System;
using System.IO;
using gameProtobuf;
using ProtoBuf;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no name argument it prints usage and exits with code 1 before anything is
            // serialized.
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <player name>");
                return 1;
            }

            var player = new PlayerData { Id = "1", Name = args[0] };
            player.Flags.Add("intro_done");
            player.Inventory.Add(7);
            // WorldItems and Collections get fresh instances here because the next two lines add
            // to their List properties.
            var package = new PlayerPackage { PlayerData = player, WorldItems = new WorldItems(), Collections = new Collections() };
            package.WorldItems.List.Add(new WorldItem { Type = 1, Name = "door", Enabled = true });
            package.Collections.List.Add(new Collection { Type = 2, Ammount = 1, Total = 5 });

            var msg = new GameMsg { Status = GameStatus.OK, Type = GameMsg.GameType.PACKAGE, Data = ToBytes(package) };
            // The outer message is decoded first. Data comes back as opaque bytes, so the reader
            // must already know from Type which contract to decode them with.
            var read = Serializer.Deserialize<GameMsg>(new MemoryStream(ToBytes(msg)));
            var readPackage = Serializer.Deserialize<PlayerPackage>(new MemoryStream(read.Data));

            Console.WriteLine("status: " + read.Status);
            Console.WriteLine("type: " + read.Type);
            Console.WriteLine("player: " + readPackage.PlayerData.Name);
            Console.WriteLine("world items: " + readPackage.WorldItems.List.Count);
            Console.WriteLine("collections: " + readPackage.Collections.List.Count);
            return 0;
        }

        /// <summary>
        /// ToArray copies only the bytes written to the stream, not the rest of its buffer.
        /// </summary>
        private static byte[] ToBytes<T>(T value)
        {
            var stream = new MemoryStream();
            Serializer.Serialize(stream, value);
            return stream.ToArray();
        }
    }
}
