/*
 * Represents a JSON-RPC id as one of a closed set of private variants: absent, JSON null, integer
 * or non-empty string. Each variant passes the JValue it will write to the base constructor and
 * decides its own equality and hashing, so ids compare by kind and value rather than by reference.
 * Deserialize maps a token to a variant and is the path used when reading requests and responses.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Fenvaza.Ui.Web.Backend.JsonRpc.Messages
{
    public abstract class MessageId : IEquatable<MessageId>
    {
        #region Public properties

        /// <summary>
        /// Each access builds a new instance. Comparisons must therefore use == or Equals, which
        /// match by variant rather than by reference.
        /// </summary>
        public static MessageId Undefined => new UndefinedId();
        public static MessageId Null => new NullId();

        public JValue JValue { get; }

        #endregion Public properties

        #region Operators

        /// <summary>
        /// EqualityComparer Default handles null operands first and otherwise calls the IEquatable
        /// Equals of id1. Two null references are therefore equal, and a null reference never
        /// equals a real id.
        /// </summary>
        public static bool operator ==(MessageId id1, MessageId id2)
        {
            return EqualityComparer<MessageId>.Default.Equals(id1, id2);
        }

        public static bool operator !=(MessageId id1, MessageId id2)
        {
            return !(id1 == id2);
        }

        /// <summary>
        /// A non-MessageId argument becomes null, which every variant's Equals rejects.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as MessageId);
        }

        public override int GetHashCode()
        {
            return GetHashCodeInternal();
        }

        #endregion Operators

        #region Public methods

        public static MessageId Create(int id)
        {
            return new NumericId(id);
        }

        public static MessageId Create(string id)
        {
            return new TextId(id);
        }

        /// <summary>
        /// A missing token means no id was given, so the result is Undefined. Create(5) and
        /// Deserialize of the token 5 compare equal, but a numeric 5 and a text "5" do not.
        /// </summary>
        public static MessageId Deserialize(JToken token)
        {
            if (token == null)
            {
                return Undefined;
            }

            switch (token.Type)
            {
                case JTokenType.Integer:
                    return Create(token.Value<int>());

                case JTokenType.String:
                    return Create(token.Value<string>());

                case JTokenType.Null:
                    return Null;

                // Floats, booleans, arrays and objects are rejected with an ArgumentException.
                default:
                    throw new ArgumentException("Unsupported id type.", nameof(token));
            }
        }

        #endregion Public methods

        #region Abstract methods

        public abstract bool Equals(MessageId other);

        #endregion Abstract methods

        #region Protected members

        protected MessageId(JValue jvalue)
        {
            JValue = jvalue;
        }

        protected abstract int GetHashCodeInternal();

        #endregion Protected members

        #region Nested types

        private class UndefinedId : MessageId
        {
            /// <summary>
            /// Passes no JValue, which is what makes JsonRpcRequest.Serialize leave "id" out.
            /// </summary>
            public UndefinedId() : base(null)
            {
            }

            public override bool Equals(MessageId other)
            {
                return other is UndefinedId;
            }

            protected override int GetHashCodeInternal()
            {
                return -1;
            }
        }

        private class NullId : MessageId
        {
            public NullId() : base(JValue.CreateNull())
            {
            }

            public override bool Equals(MessageId other)
            {
                return other is NullId;
            }

            protected override int GetHashCodeInternal()
            {
                return 12345;
            }
        }

        private class EmptyId : MessageId
        {
            public EmptyId() : base(JValue.CreateNull())
            {
            }

            public override bool Equals(MessageId other)
            {
                return other is EmptyId;
            }

            protected override int GetHashCodeInternal()
            {
                return 12345;
            }
        }

        private class NumericId : MessageId
        {
            private readonly int _id;

            public NumericId(int id) : base(new JValue(id))
            {
                _id = id;
            }

            public override bool Equals(MessageId other)
            {
                return other is NumericId numericId && numericId._id == _id;
            }

            protected override int GetHashCodeInternal()
            {
                // The integer itself serves as the hash, so id 7 hashes to 7.
                return _id;
            }
        }

        private class TextId : MessageId
        {
            private readonly string _id;

            public TextId(string id) : base(new JValue(id))
            {
                // This check runs after the base constructor has already run. An empty id,
                // including one deserialized from "id": "", throws here.
                if (string.IsNullOrEmpty(id))
                {
                    throw new ArgumentException(@"""id"" must not be null or empty.", nameof(id));
                }

                _id = id;
            }

            public override bool Equals(MessageId other)
            {
                return other is TextId textId && textId._id == _id;
            }

            protected override int GetHashCodeInternal()
            {
                return _id.GetHashCode();
            }
        }

        #endregion Nested types
    }
}
