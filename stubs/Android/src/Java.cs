// Stand-in for Mono.Android's Java.* namespaces: the plain members this program calls.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        /// <summary>
        /// Nothing is released here, whereas in Mono.Android Dispose releases the object's Java
        /// reference.
        /// </summary>
        public virtual void Dispose() { }

        public static implicit operator Object(string value) => value == null ? null : new Text(value);
        public static explicit operator string(Object value) => value?.ToString();
        public static implicit operator Object(int value) => new Number(value);
        public static explicit operator int(Object value) => ((Number)value).value;

        sealed class Number : Object
        {
            internal readonly int value;
            public Number(int value) { this.value = value; }
            public override string ToString() => value.ToString();
        }

        sealed class Text : Object
        {
            readonly string value;
            public Text(string value) { this.value = value; }
            public override string ToString() => value;
            public override bool Equals(object obj) => obj is Text t && t.value == value;
            public override int GetHashCode() => value.GetHashCode();
        }
    }
}
