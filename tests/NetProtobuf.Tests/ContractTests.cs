/*
 * Tests the protobuf contracts in gameProtobuf by serializing objects to bytes and reading them
 * back. A shared sample package is round-tripped and checked field by field. GameMsg is checked as
 * an envelope whose Type picks how Data is decoded. Other tests check that unknown fields survive
 * a re-write, pin exact wire bytes for default and required fields, and require truncated input to
 * fail.
 */
using System;
using System.IO;
using gameProtobuf;
using ProtoBuf;
using Xunit;

namespace NetProtobuf.Tests
{
    public class ContractTests
    {
        private static byte[] ToBytes<T>(T value)
        {
            var stream = new MemoryStream();
            Serializer.Serialize(stream, value);
            return stream.ToArray();
        }

        private static T FromBytes<T>(byte[] bytes)
        {
            return Serializer.Deserialize<T>(new MemoryStream(bytes));
        }

        /// <summary>
        /// Inventory includes ulong.MaxValue, the largest 64-bit varint. The positions 1.5, -2.25
        /// and 3 are exact in binary, so the exact equality checks below hold after the round trip.
        /// </summary>
        private static PlayerPackage NewPackage(string name)
        {
            var player = new PlayerData { Id = "p1", Name = name, Timestamp = 1700000000, Seed = 42 };
            player.Transform = new Transform { CurrentScene = "Town", PreviousScene = "Forest" };
            player.Transform.Position.AddRange(new[] { 1.5, -2.25, 3 });
            player.Flags.Add("intro_done");
            player.Inventory.AddRange(new ulong[] { 7, ulong.MaxValue });
            player.PasswordManager.Add("mail:secret");
            return new PlayerPackage { PlayerData = player, WorldItems = new WorldItems(), Collections = new Collections() };
        }

        [Fact]
        public void PlayerPackageRoundTripKeepsEveryField()
        {
            var item = new WorldItem { Type = 3, Enabled = true, Name = "door", IsCollection = true, Flag = "f", TargetName = "t", HasCoords = true, IsMalicious = true };
            item.Transform = new Transform { CurrentScene = "Cave" };
            item.Transform.Position.Add(9);
            item.Dialog.Add(new DialogMap { Key = "hello", Value = "Hi there" });
            item.Question = new Question { Dialog = "Open?", Answer = "yes" };
            item.Question.Choices.AddRange(new[] { "yes", "no" });
            var package = NewPackage("Ann");
            package.WorldItems.List.Add(item);
            package.Collections.List.Add(new Collection { Type = 1, Ammount = 2, Total = 5, Flag = "c", Dialog = "d", Enabled = true, Level = "L1" });

            var read = FromBytes<PlayerPackage>(ToBytes(package));

            var p = read.PlayerData;
            // Tuples let one assertion compare several fields, and a failure shows all of them
            // together.
            Assert.Equal(("p1", "Ann", 1700000000UL, 42UL), (p.Id, p.Name, p.Timestamp, p.Seed));
            Assert.Equal(new[] { 1.5, -2.25, 3 }, p.Transform.Position);
            Assert.Equal(("Town", "Forest"), (p.Transform.CurrentScene, p.Transform.PreviousScene));
            Assert.Equal(new[] { "intro_done" }, p.Flags);
            Assert.Equal(new ulong[] { 7, ulong.MaxValue }, p.Inventory);
            Assert.Equal(new[] { "mail:secret" }, p.PasswordManager);
            var w = Assert.Single(read.WorldItems.List);
            Assert.Equal((3UL, true, "door", true, "f", "t", true, true), (w.Type, w.Enabled, w.Name, w.IsCollection, w.Flag, w.TargetName, w.HasCoords, w.IsMalicious));
            Assert.Equal(new[] { 9.0 }, w.Transform.Position);
            Assert.Equal("Cave", w.Transform.CurrentScene);
            var d = Assert.Single(w.Dialog);
            Assert.Equal(("hello", "Hi there"), (d.Key, d.Value));
            Assert.Equal(("Open?", "yes"), (w.Question.Dialog, w.Question.Answer));
            Assert.Equal(new[] { "yes", "no" }, w.Question.Choices);
            var c = Assert.Single(read.Collections.List);
            Assert.Equal((1UL, 2UL, 5UL, "c", "d", true, "L1"), (c.Type, c.Ammount, c.Total, c.Flag, c.Dialog, c.Enabled, c.Level));
        }

        /// <summary>
        /// Chooses the decode type from msg.Type. Any type other than PLAYER or PACKAGE yields null
        /// rather than a guess.
        /// </summary>
        private static object Payload(GameMsg msg)
        {
            switch (msg.Type)
            {
                case GameMsg.GameType.PLAYER: return FromBytes<PlayerData>(msg.Data);
                case GameMsg.GameType.PACKAGE: return FromBytes<PlayerPackage>(msg.Data);
                default: return null;
            }
        }

        [Fact]
        public void GameMsgCarriesPayloadByTypeAndReportsErrors()
        {
            var playerMsg = FromBytes<GameMsg>(ToBytes(new GameMsg { Type = GameMsg.GameType.PLAYER, Data = ToBytes(NewPackage("Ann").PlayerData) }));
            var packageMsg = FromBytes<GameMsg>(ToBytes(new GameMsg { Type = GameMsg.GameType.PACKAGE, Data = ToBytes(NewPackage("Bob")) }));

            // Status was never set on this message, so the test expects it to come back as OK, the
            // default.
            Assert.Equal(GameStatus.OK, playerMsg.Status);
            Assert.Equal("Ann", Assert.IsType<PlayerData>(Payload(playerMsg)).Name);
            Assert.Equal("Bob", Assert.IsType<PlayerPackage>(Payload(packageMsg)).PlayerData.Name);

            var failed = FromBytes<GameMsg>(ToBytes(new GameMsg { Status = GameStatus.ERROR, Type = GameMsg.GameType.WORLD, Err = "world not found" }));
            Assert.Equal((GameStatus.ERROR, GameMsg.GameType.WORLD, "world not found"), (failed.Status, failed.Type, failed.Err));
            // A Data value that was never set stays null after the round trip rather than becoming
            // an empty array.
            Assert.Null(failed.Data);
        }

        [Theory]
        [InlineData(typeof(Collection))]
        [InlineData(typeof(Question))]
        [InlineData(typeof(DialogMap))]
        [InlineData(typeof(WorldItem))]
        [InlineData(typeof(Transform))]
        [InlineData(typeof(PlayerData))]
        [InlineData(typeof(WorldItems))]
        [InlineData(typeof(Collections))]
        [InlineData(typeof(PlayerPackage))]
        [InlineData(typeof(GameMsg))]
        public void UnknownFieldsAreKeptWhenWrittenAgain(Type contract)
        {
            var unknown = new byte[] { 0xA0, 0x06, 0x2A }; // field 100, varint 42

            // The input holds only a field that none of these contracts declares. Reading it into
            // each contract and writing it back shows whether the bytes are preserved.
            var read = Serializer.NonGeneric.Deserialize(contract, new MemoryStream(unknown));
            var again = new MemoryStream();
            Serializer.NonGeneric.Serialize(again, read);

            // EndsWith is used instead of Equal because some contracts write their own fields even
            // when unset, ahead of the kept unknown field. An example is GameMsg's 08-00-10-00
            // shown below.
            Assert.EndsWith(BitConverter.ToString(unknown), BitConverter.ToString(again.ToArray()));
        }

        [Fact]
        public void WireFormFollowsFieldNumbersAndRequiredRules()
        {
            // Each tag byte is the field number shifted left by three plus the wire type. So 0x08,
            // 0x10 and 0x1A are fields 1 and 2 as varints and field 3 as length-delimited. ERROR
            // and PLAYER both encode as 1.
            var msg = new GameMsg { Status = GameStatus.ERROR, Type = GameMsg.GameType.PLAYER, Err = "x" };
            Assert.Equal(new byte[] { 0x08, 0x01, 0x10, 0x01, 0x1A, 0x01, 0x78 }, ToBytes(msg));
            // An empty GameMsg still writes fields 1 and 2 as zero, while an empty Collection
            // writes nothing. This pins Status and Type as always emitted and Collection's fields
            // as omitted at default.
            Assert.Equal(new byte[] { 0x08, 0x00, 0x10, 0x00 }, ToBytes(new GameMsg()));
            Assert.Empty(ToBytes(new Collection()));
        }

        [Fact]
        public void BytesCutShortAreRejected()
        {
            var bytes = ToBytes(NewPackage("Ann"));

            // The range copies all but the last three bytes. Record.Exception returns null if
            // decoding does not throw.
            var error = Record.Exception(() => FromBytes<PlayerPackage>(bytes[..(bytes.Length - 3)]));

            // Either exception type is accepted. When nothing is thrown, the failure message reads
            // "no exception".
            Assert.True(error is ProtoException || error is EndOfStreamException, error?.ToString() ?? "no exception");
        }
    }
}
