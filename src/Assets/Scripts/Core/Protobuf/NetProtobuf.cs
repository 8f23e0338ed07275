/*
 * Defines the protobuf-net message contracts for game data: player state, world objects,
 * collection records, a package that bundles these, and a GameMsg envelope that carries a status,
 * an error string, a type tag and a raw byte payload. Data nests downward. PlayerPackage holds
 * PlayerData, WorldItems and Collections, and the two wrapper types each hold one repeated list.
 * WorldItem and PlayerData both reuse Transform, and a WorldItem can also nest a Question and a
 * list of DialogMap pairs. Every class implements IExtensible, so fields it does not declare are
 * kept through a read-and-write cycle. Binary compatibility depends only on the ProtoMember tag
 * numbers, not on declaration order or property names.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace gameProtobuf
{
    /// <summary>
    /// One collection record made of three unsigned counters, three strings and an Enabled flag
    /// under tags 1 to 7. Its backing fields are grouped above the properties, while later
    /// contracts place each field beside its property; this has no effect on serialization.
    /// </summary>
    [System.Serializable] // for Unity
    [ProtoContract(Name = @"Collection")]
    public class Collection : IExtensible
    {

        private ulong _Type;
        private ulong _Ammount;
        private ulong _Total;
        /// <summary>
        /// The string fields start as "" to match their DefaultValue(""), so a field missing from
        /// the wire reads back as "" and not as null.
        /// </summary>
        private string _Flag = "";
        private string _Dialog = "";
        private bool _Enabled;
        private string _Level = "";
        /// <summary>
        /// Tag 1 is the field number used in the binary format. Name only affects schema-level
        /// naming, so the C# property can be renamed, but the tag must stay fixed for existing data
        /// to decode. TwosComplement writes the ulong as a plain varint, and because the member is
        /// optional with a default of 0, a zero value is not written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"Ammount", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong Ammount
        {
            get { return _Ammount; }
            set { _Ammount = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"Total", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong Total
        {
            get { return _Total; }
            set { _Total = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"Flag", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Flag
        {
            get { return _Flag; }
            set { _Flag = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"Dialog", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Dialog
        {
            get { return _Dialog; }
            set { _Dialog = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"Enabled", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"Level", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        /// <summary>
        /// Holds any fields whose tags this contract does not declare. protobuf-net stores them
        /// here while deserializing and writes them back when serializing, so data from a newer
        /// schema survives being read and written again. The interface method creates the object
        /// only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A prompt made of dialog text, an ordered list of choice strings and an answer string. It is
    /// nested in WorldItem as tag 11.
    /// </summary>
    [System.Serializable] // for Unity
    [ProtoContract(Name = @"Question")]
    public class Question : IExtensible
    {

        private string _Dialog = "";
        /// <summary>
        /// The list is created once and exposed without a setter, so deserialization adds decoded
        /// entries to this existing instance in wire order and keeps duplicates. Merging into an
        /// object that already has entries appends to them instead of replacing them. To replace
        /// the contents, use Clear and Add, since the property cannot be assigned.
        /// </summary>
        private readonly List<string> _Choices = new List<string>();

        [ProtoMember(1, IsRequired = false, Name = @"Dialog", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Dialog
        {
            get { return _Dialog; }
            set { _Dialog = value; }
        }

        /// <summary>
        /// Repeated members take no IsRequired or DefaultValue. An empty list writes nothing and
        /// reads back as empty.
        /// </summary>
        [ProtoMember(2, Name = @"Choices", DataFormat = DataFormat.Default)]
        public List<string> Choices { get { return _Choices; } }




        /// <summary>
        /// Answer is declared after the list, but tag numbers decide the wire layout, not source
        /// order.
        /// </summary>
        private string _Answer = "";
        [ProtoMember(3, IsRequired = false, Name = @"Answer", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Answer
        {
            get { return _Answer; }
            set { _Answer = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A key/value string pair. WorldItem keeps these in a list and not a dictionary, so keys may
    /// repeat, insertion order is kept, and lookup by key is left to the caller.
    /// </summary>
    [System.Serializable] // for Unity
    [ProtoContract(Name = @"DialogMap")]
    public class DialogMap : IExtensible
    {

        private string _Key = "";
        [ProtoMember(1, IsRequired = false, Name = @"Key", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        private string _Value = "";
        [ProtoMember(2, IsRequired = false, Name = @"Value", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One object in the world, made of a numeric type, name, flags, an optional Transform
    /// location, a target name, dialog pairs and an optional Question.
    /// </summary>
    [System.Serializable] // for Unity
    [ProtoContract(Name = @"WorldItem")]
    public class WorldItem : IExtensible
    {

        private ulong _Type;
        [ProtoMember(1, IsRequired = false, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private bool _Enabled;
        [ProtoMember(2, IsRequired = false, Name = @"Enabled", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        private string _Name = "";
        [ProtoMember(3, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private bool _IsCollection;
        [ProtoMember(4, IsRequired = false, Name = @"IsCollection", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool IsCollection
        {
            get { return _IsCollection; }
            set { _IsCollection = value; }
        }

        private string _Flag = "";
        [ProtoMember(5, IsRequired = false, Name = @"Flag", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Flag
        {
            get { return _Flag; }
            set { _Flag = value; }
        }

        /// <summary>
        /// Transform here resolves to the contract of that name in this namespace, not an engine
        /// type. It is null by default and is not written while null, so check it for null before
        /// reading Position or the scene names.
        /// </summary>
        private Transform _Transform;
        [ProtoMember(6, IsRequired = false, Name = @"Transform", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Transform Transform
        {
            get { return _Transform; }
            set { _Transform = value; }
        }

        private string _TargetName = "";
        [ProtoMember(7, IsRequired = false, Name = @"TargetName", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string TargetName
        {
            get { return _TargetName; }
            set { _TargetName = value; }
        }

        /// <summary>
        /// HasCoords is stored separately from Transform, and nothing in this class keeps the two
        /// consistent. For example, HasCoords can be true while Transform is null.
        /// </summary>
        private bool _HasCoords;
        [ProtoMember(8, IsRequired = false, Name = @"HasCoords", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool HasCoords
        {
            get { return _HasCoords; }
            set { _HasCoords = value; }
        }

        /// <summary>
        /// This list follows the same get-only pattern as Question.Choices: entries are appended on
        /// deserialize, and repeated keys stay as separate DialogMap elements.
        /// </summary>
        private readonly List<DialogMap> _Dialog = new List<DialogMap>();
        [ProtoMember(9, Name = @"Dialog", DataFormat = DataFormat.Default)]
        public List<DialogMap> Dialog { get { return _Dialog; } }



        private bool _IsMalicious;
        [ProtoMember(10, IsRequired = false, Name = @"IsMalicious", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool IsMalicious
        {
            get { return _IsMalicious; }
            set { _IsMalicious = value; }
        }

        /// <summary>
        /// A nested message that is null by default and not written while null; a reader gets null
        /// unless the writer set it.
        /// </summary>
        private Question _Question;
        [ProtoMember(11, IsRequired = false, Name = @"Question", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Question Question
        {
            get { return _Question; }
            set { _Question = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A location made of a list of doubles plus the current and previous scene names.
    /// </summary>
    [System.Serializable] // for Unity
    [ProtoContract(Name = @"Transform")]
    public class Transform : IExtensible
    {

        /// <summary>
        /// Position is a variable-length list, not a fixed vector, so nothing here ensures a
        /// particular number of components. Code that reads fixed indices must check Count first,
        /// because a writer may store zero entries and an empty list reads back empty.
        /// </summary>
        private readonly List<double> _Position = new List<double>();
        [ProtoMember(1, Name = @"Position", DataFormat = DataFormat.TwosComplement)]
        public List<double> Position { get { return _Position; } }

        private string _CurrentScene = "";
        [ProtoMember(2, IsRequired = false, Name = @"CurrentScene", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string CurrentScene
        {
            get { return _CurrentScene; }
            set { _CurrentScene = value; }
        }

        private string _PreviousScene = "";
        [ProtoMember(3, IsRequired = false, Name = @"PreviousScene", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string PreviousScene
        {
            get { return _PreviousScene; }
            set { _PreviousScene = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Player state made of an identifier, name, timestamp, seed, location, and repeated lists of
    /// flags, inventory values and PasswordManager strings.
    /// </summary>
    [System.Serializable] // for Unity
    [ProtoContract(Name = @"PlayerData")]
    public class PlayerData : IExtensible
    {

        /// <summary>
        /// Id is the only required member of this contract. Unlike the other strings it has no ""
        /// initializer, so a newly constructed PlayerData holds a null Id until it is assigned.
        /// </summary>
        private string _Id;
        [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.Default)]
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Name = "";
        [ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Timestamp and Seed are unsigned 64-bit varints. Large values use more bytes, up to ten
        /// for a value with the top bit set, while zero is left out entirely.
        /// </summary>
        private ulong _Timestamp;
        [ProtoMember(3, IsRequired = false, Name = @"Timestamp", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong Timestamp
        {
            get { return _Timestamp; }
            set { _Timestamp = value; }
        }

        private ulong _Seed;
        [ProtoMember(4, IsRequired = false, Name = @"Seed", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong Seed
        {
            get { return _Seed; }
            set { _Seed = value; }
        }

        private Transform _Transform;
        [ProtoMember(5, IsRequired = false, Name = @"Transform", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Transform Transform
        {
            get { return _Transform; }
            set { _Transform = value; }
        }

        /// <summary>
        /// Flags is a plain list of strings, so it keeps duplicates and order, and any set-like
        /// rule such as no repeated flag has to be kept by callers.
        /// </summary>
        private readonly List<string> _Flags = new List<string>();
        [ProtoMember(6, Name = @"Flags", DataFormat = DataFormat.Default)]
        public List<string> Flags { get { return _Flags; } }

        /// <summary>
        /// Inventory stores bare ulong values, one element per wire entry in order. Duplicates are
        /// kept, so the same value can appear more than once.
        /// </summary>
        private readonly List<ulong> _Inventory = new List<ulong>();
        [ProtoMember(7, Name = @"Inventory", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> Inventory { get { return _Inventory; } }

        private readonly List<string> _PasswordManager = new List<string>();
        [ProtoMember(8, Name = @"PasswordManager", DataFormat = DataFormat.Default)]
        public List<string> PasswordManager { get { return _PasswordManager; } }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps a single repeated WorldItem field, so a whole list can be serialized as its own
    /// message or as a field of PlayerPackage.
    /// </summary>
    [System.Serializable] // for Unity
    [ProtoContract(Name = @"WorldItems")]
    public class WorldItems : IExtensible
    {

        private readonly List<WorldItem> _List = new List<WorldItem>();
        [ProtoMember(1, Name = @"List", DataFormat = DataFormat.Default)]
        public List<WorldItem> List { get { return _List; } }



        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps the repeated Collection list in the same way WorldItems wraps its items.
    /// </summary>
    [System.Serializable] // for Unity
    [ProtoContract(Name = @"Collections")]
    public class Collections : IExtensible
    {

        private readonly List<Collection> _List = new List<Collection>();
        [ProtoMember(1, Name = @"List", DataFormat = DataFormat.Default)]
        public List<Collection> List { get { return _List; } }



        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Bundles the three parts of a player's data. All three members are required and have no
    /// initializers, so a new instance holds null in each until it is set.
    /// </summary>
    [System.Serializable] // for Unity
    [ProtoContract(Name = @"PlayerPackage")]
    public class PlayerPackage : IExtensible
    {

        private PlayerData _PlayerData;
        [ProtoMember(1, IsRequired = true, Name = @"PlayerData", DataFormat = DataFormat.Default)]
        public PlayerData PlayerData
        {
            get { return _PlayerData; }
            set { _PlayerData = value; }
        }

        private WorldItems _WorldItems;
        [ProtoMember(2, IsRequired = true, Name = @"WorldItems", DataFormat = DataFormat.Default)]
        public WorldItems WorldItems
        {
            get { return _WorldItems; }
            set { _WorldItems = value; }
        }

        private Collections _Collections;
        [ProtoMember(3, IsRequired = true, Name = @"Collections", DataFormat = DataFormat.Default)]
        public Collections Collections
        {
            get { return _Collections; }
            set { _Collections = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Envelope message with Status as tag 1, Type as tag 2, Err as tag 3 and Data as tag 4. Its
    /// source order differs from the tag order, which has no effect on the wire.
    /// </summary>
    [System.Serializable] // for Unity
    [ProtoContract(Name = @"GameMsg")]
    public class GameMsg : IExtensible
    {

        /// <summary>
        /// Status and Type are required, so they are written even when they hold 0 (OK or NONE).
        /// Optional members, by contrast, drop values equal to their default.
        /// </summary>
        private GameStatus _Status;
        [ProtoMember(1, IsRequired = true, Name = @"Status", DataFormat = DataFormat.TwosComplement)]
        public GameStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Err is optional with a "" default, so an empty string is not written and reads back as
        /// "".
        /// </summary>
        private string _Err = "";
        [ProtoMember(3, IsRequired = false, Name = @"Err", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string Err
        {
            get { return _Err; }
            set { _Err = value; }
        }

        /// <summary>
        /// The enum is nested in GameMsg, so other code refers to it as GameMsg.GameType. Each
        /// ProtoEnum Value equals the C# value, so the number on the wire is the enum's integer.
        /// </summary>
        [ProtoContract(Name = @"GameType")]
        public enum GameType
        {
                
            [ProtoEnum(Name = @"NONE", Value = 0)]
            NONE = 0,
                
            [ProtoEnum(Name = @"PLAYER", Value = 1)]
            PLAYER = 1,
                
            [ProtoEnum(Name = @"WORLD", Value = 2)]
            WORLD = 2,
                
            [ProtoEnum(Name = @"COLLECTION", Value = 3)]
            COLLECTION = 3,
                
            [ProtoEnum(Name = @"PACKAGE", Value = 4)]
            PACKAGE = 4
        }

        private GameMsg.GameType _Type;
        [ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public GameMsg.GameType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Raw payload bytes that this class does not decode, and nothing here ties their format to
        /// Type; whatever reads Data must decide how to deserialize it. It is null by default and
        /// not written while null.
        /// </summary>
        private byte[] _Data;
        [ProtoMember(4, IsRequired = false, Name = @"Data", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public byte[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// GameStatus is declared at namespace level, unlike GameType. Because OK is 0, a GameMsg
    /// created without setting Status reports OK.
    /// </summary>
    [ProtoContract(Name = @"GameStatus")]
    public enum GameStatus
    {

        [ProtoEnum(Name = @"OK", Value = 0)]
        OK = 0,

        [ProtoEnum(Name = @"ERROR", Value = 1)]
        ERROR = 1
    }
}
