// Stand-in for the Windows Image Acquisition automation library: device and item properties.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;

namespace WIA
{
    /// <summary>
    /// Value's reader. C# reserves set_Value(object) in any type that declares a property Value, so
    /// Value and set_Value live in two interfaces; IProperty offers both.
    /// </summary>
    public interface IPropertyValue
    {
        object Value { get; }
    }

    public interface IProperty : IPropertyValue
    {
        int PropertyID { get; }

        /// <summary>
        /// Throws InvalidOperationException for a read-only property, ArgumentException for a
        /// value the device can't take.
        /// </summary>
        void set_Value(object Value);
    }

    /// <summary>
    /// As in the real library, Property is an interface; PropertyClass implements it.
    /// </summary>
    public interface Property : IProperty
    {
    }

    public class PropertyClass : Property
    {
        private readonly Func<object> _read;
        private readonly Func<int, bool> _accepts;
        private object _value;

        /// <summary>
        /// Read-only, fixed value.
        /// </summary>
        internal PropertyClass(int id, object value)
        {
            PropertyID = id;
            _value = value;
        }

        /// <summary>
        /// Read-only, computed when read.
        /// </summary>
        internal PropertyClass(int id, Func<object> read)
        {
            PropertyID = id;
            _read = read;
        }

        /// <summary>
        /// Writeable; accepts tells which values the device takes.
        /// </summary>
        internal PropertyClass(int id, int value, Func<int, bool> accepts)
        {
            PropertyID = id;
            _value = value;
            _accepts = accepts;
        }

        public int PropertyID { get; }

        public object Value
        {
            get { return _read != null ? _read() : _value; }
        }

        void IProperty.set_Value(object Value)
        {
            if (_accepts == null)
            {
                throw new InvalidOperationException("Property " + PropertyID + " is read-only.");
            }

            int value;
            try
            {
                value = Convert.ToInt32(Value, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                throw new ArgumentException("Property " + PropertyID + " takes a whole number, not " + Value + ".", "Value", e);
            }

            if (Value == null || !_accepts(value))
            {
                throw new ArgumentException("Value " + Value + " is out of range for property " + PropertyID + ".", "Value");
            }

            _value = value;
        }
    }

    public class Properties : IEnumerable
    {
        private readonly Property[] _properties;

        internal Properties(params Property[] properties)
        {
            _properties = properties;
        }

        public int Count
        {
            get { return _properties.Length; }
        }

        public IEnumerator GetEnumerator()
        {
            return _properties.GetEnumerator();
        }

        internal int Int(int id)
        {
            return (int)_properties.First(p => p.PropertyID == id).Value;
        }
    }
}
