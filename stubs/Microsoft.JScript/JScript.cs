// Stand-in for Microsoft.JScript.dll, the JScript .NET runtime, which Mono does not ship and no
// registry serves. It holds only the members that compiled JScript in this project calls, and
// computes as ECMAScript does: numbers are doubles, and null stands for undefined.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript.Vsa
{
    /// <summary>The engine of a script; its only scope is the global one.</summary>
    public class VsaEngine : IActivationObject
    {
        public static VsaEngine CreateEngineWithType(RuntimeTypeHandle callingTypeHandle)
        {
            return new VsaEngine();
        }

        public IActivationObject ScriptObjectStackTop()
        {
            return this;
        }

        /// <summary>Functions called without an object see undefined as this.</summary>
        public object GetDefaultThisObject()
        {
            return null;
        }
    }
}

namespace Microsoft.JScript
{
    public interface INeedEngine
    {
        VsaEngine GetEngine();
        void SetEngine(VsaEngine engine);
    }

    public interface IActivationObject
    {
        object GetDefaultThisObject();
    }

    public enum JSToken
    {
        BitwiseAnd, BitwiseOr, BitwiseXor, BitwiseNot, LeftShift, RightShift, UnsignedRightShift,
        Minus, Multiply, Divide, Modulo, Equal, LessThan, LessThanEqual
    }

    public static class Convert
    {
        private const string Digits = "0123456789abcdefghijklmnopqrstuvwxyz";

        public static object ToObject(object value, VsaEngine engine)
        {
            return value;
        }

        internal static bool IsNumber(object value)
        {
            TypeCode code = System.Convert.GetTypeCode(value);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }

        internal static double ToNumber(object value)
        {
            if (value == null)
                return double.NaN;
            if (value is bool)
                return (bool)value ? 1 : 0;
            if (IsNumber(value))
                return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            string text = ToString(value, true).Trim();
            double number;
            if (text.Length == 0)
                return 0;
            // A hexadecimal string such as "0x1A" gives NaN here, while ECMAScript ToNumber reads
            // it as 26.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : double.NaN;
        }

        /// <summary>ToInteger: NaN gives 0, anything else is truncated toward zero.</summary>
        internal static double ToInteger(object value)
        {
            double number = ToNumber(value);
            return double.IsNaN(number) ? 0 : Math.Truncate(number);
        }

        internal static uint ToUint32(object value)
        {
            double number = ToInteger(value);
            if (double.IsInfinity(number))
                return 0;
            number %= 4294967296.0;
            return (uint)(long)(number < 0 ? number + 4294967296.0 : number);
        }

        internal static int ToInt32(object value)
        {
            return (int)ToUint32(value);
        }

        public static string ToString(object value, bool explicitOK)
        {
            if (value == null)
                return "undefined";
            if (value is string)
                return (string)value;
            if (value is bool)
                return (bool)value ? "true" : "false";
            if (value is ArrayObject)
                return ((ArrayObject)value).Join(",");
            return IsNumber(value) ? ToString(ToNumber(value), 10) : value.ToString();
        }

        internal static string ToString(double number, int radix)
        {
            if (radix == 10 || double.IsNaN(number) || double.IsInfinity(number))
                return number.ToString(Math.Abs(number) < 1e21 && number == Math.Floor(number) ? "0" : "R", CultureInfo.InvariantCulture);
            var text = new StringBuilder();
            double whole = Math.Floor(Math.Abs(number)), fraction = Math.Abs(number) - whole;
            do
            {
                text.Insert(0, Digits[(int)(whole % radix)]);
                whole = Math.Floor(whole / radix);
            } while (whole > 0);
            for (int i = 0; i < 52 && fraction > 0; i++)
            {
                fraction *= radix;
                text.Append(i == 0 ? "." : "").Append(Digits[(int)fraction]);
                fraction -= Math.Floor(fraction);
            }
            return (number < 0 ? "-" : "") + text;
        }

        public static bool ToBoolean(object value, bool explicitConversion)
        {
            if (value == null)
                return false;
            if (value is bool)
                return (bool)value;
            if (value is string)
                return ((string)value).Length > 0;
            if (IsNumber(value))
            {
                double number = ToNumber(value);
                return number != 0 && !double.IsNaN(number);
            }
            return true;
        }
    }

    public class BitwiseBinary
    {
        private readonly JSToken operatorTok;

        public BitwiseBinary(int operatorTok)
        {
            this.operatorTok = (JSToken)operatorTok;
        }

        public object EvaluateBitwiseBinary(object v1, object v2)
        {
            int x = Convert.ToInt32(v1), y = Convert.ToInt32(v2);
            switch (operatorTok)
            {
                case JSToken.BitwiseAnd: return (double)(x & y);
                case JSToken.BitwiseOr: return (double)(x | y);
                case JSToken.BitwiseXor: return (double)(x ^ y);
                case JSToken.LeftShift: return (double)(x << y);
                case JSToken.RightShift: return (double)(x >> y);
                case JSToken.UnsignedRightShift: return (double)((uint)x >> y);
            }
            throw new NotSupportedException(operatorTok.ToString());
        }
    }

    public class NumericBinary
    {
        private readonly JSToken operatorTok;

        public NumericBinary(int operatorTok)
        {
            this.operatorTok = (JSToken)operatorTok;
        }

        public object EvaluateNumericBinary(object v1, object v2)
        {
            double x = Convert.ToNumber(v1), y = Convert.ToNumber(v2);
            switch (operatorTok)
            {
                case JSToken.Minus: return x - y;
                case JSToken.Multiply: return x * y;
                case JSToken.Divide: return x / y;
                case JSToken.Modulo: return x % y;
            }
            throw new NotSupportedException(operatorTok.ToString());
        }
    }

    public class NumericUnary
    {
        private readonly JSToken operatorTok;

        public NumericUnary(int operatorTok)
        {
            this.operatorTok = (JSToken)operatorTok;
        }

        public object EvaluateUnary(object v)
        {
            if (operatorTok == JSToken.BitwiseNot)
                return (double)~Convert.ToInt32(v);
            throw new NotSupportedException(operatorTok.ToString());
        }
    }

    /// <summary>Answers below, at or above zero as v1 is below, at or above v2; the caller applies
    /// its operator to that answer, so NaN, which compares as nothing, answers above zero.</summary>
    public class Relational
    {
        public Relational(int operatorTok)
        {
        }

        public double EvaluateRelational(object v1, object v2)
        {
            if (v1 is string && v2 is string)
                return string.CompareOrdinal((string)v1, (string)v2);
            double x = Convert.ToNumber(v1), y = Convert.ToNumber(v2);
            return double.IsNaN(x) || double.IsNaN(y) ? 1 : x.CompareTo(y);
        }
    }

    public class Equality
    {
        public Equality(int operatorTok)
        {
        }

        public bool EvaluateEquality(object v1, object v2)
        {
            if (v1 == null || v2 == null || (v1 is string && v2 is string))
                return Equals(v1, v2);
            // An array equals only itself here. ECMAScript converts it to its joined string first,
            // so [1] == "1" and [1] == 1 hold there but not in this stub.
            if (v1 is ArrayObject || v2 is ArrayObject)
                return ReferenceEquals(v1, v2);
            return Convert.ToNumber(v1) == Convert.ToNumber(v2);
        }
    }

    public class Plus
    {
        public object EvaluatePlus(object v1, object v2)
        {
            if (v1 is string || v2 is string)
                return Convert.ToString(v1, true) + Convert.ToString(v2, true);
            // An array is converted as a number here, so [1] + 1 gives 2, where ECMAScript joins
            // the array to a string first and gives "11".
            return Convert.ToNumber(v1) + Convert.ToNumber(v2);
        }
    }

    public class ArrayObject
    {
        private readonly List<object> items = new List<object>();

        public object length
        {
            get { return (double)items.Count; }
        }

        /// <summary>An index past the end or not a whole number reads undefined; writing past the
        /// end grows the array with undefined holes.</summary>
        public object this[double index]
        {
            get
            {
                int i = (int)index;
                return i == index && i >= 0 && i < items.Count ? items[i] : null;
            }
            set
            {
                // A fractional index is truncated when writing, so a[1.5] = x sets a[1], and a
                // negative index throws ArgumentOutOfRangeException; ECMAScript stores both as
                // named properties.
                int i = (int)index;
                while (items.Count <= i)
                    items.Add(null);
                items[i] = value;
            }
        }

        public object this[object[] pars]
        {
            get { return this[Convert.ToNumber(pars[0])]; }
            set { this[Convert.ToNumber(pars[0])] = value; }
        }

        internal object push(object[] args)
        {
            items.AddRange(args);
            return length;
        }

        internal string Join(string separator)
        {
            return string.Join(separator, items.Select(item => item == null ? "" : Convert.ToString(item, true)));
        }
    }

    public class ArrayConstructor
    {
        /// <summary>One number gives an empty array of that length; anything else gives an array
        /// holding the arguments.</summary>
        public ArrayObject CreateInstance(params object[] args)
        {
            var array = new ArrayObject();
            // A fractional length is truncated through ToUint32 here, so Array(1.5) has length 1,
            // where ECMAScript throws a RangeError.
            if (args.Length == 1 && Convert.IsNumber(args[0]))
            {
                uint length = Convert.ToUint32(args[0]);
                if (length > 0)
                    array[length - 1.0] = null;
                return array;
            }
            array.push(args);
            return array;
        }

        public ArrayObject Invoke(params object[] args)
        {
            return CreateInstance(args);
        }
    }

    public class GlobalObject
    {
        private static readonly ArrayConstructor array = new ArrayConstructor();

        public static ArrayConstructor Array
        {
            get { return array; }
        }
    }

    public class StringConstructor
    {
        public static string fromCharCode(params object[] args)
        {
            return new string(args.Select(code => (char)Convert.ToUint32(code)).ToArray());
        }
    }

    public class LateBinding
    {
        private readonly string name;
        public object obj;

        public LateBinding(string name)
        {
            this.name = name;
        }

        public object GetNonMissingValue()
        {
            return GetMember(obj, name);
        }

        public object Call(object[] arguments, bool construct, bool brackets, VsaEngine engine)
        {
            return CallValue(obj, GetNonMissingValue(), arguments, construct, brackets, engine);
        }

        /// <summary>With brackets, val indexed by the first argument; else val called as a function.</summary>
        public static object CallValue(object thisob, object val, object[] arguments, bool construct, bool brackets, VsaEngine engine)
        {
            if (brackets)
                return GetMember(val, arguments[0]);
            return ((Func<object[], object>)val)(arguments);
        }

        private static object Argument(object[] args, int index)
        {
            return index < args.Length ? args[index] : null;
        }

        /// <summary>The property of target named by key, a method bound to target as a function;
        /// null (undefined) where target has no such property.</summary>
        private static object GetMember(object target, object key)
        {
            string text = target as string;
            ArrayObject array = target as ArrayObject;
            switch (Convert.ToString(key, true))
            {
                case "length":
                    return text != null ? (double)text.Length : array != null ? array.length : null;
                case "push":
                    return array == null ? null : new Func<object[], object>(array.push);
                case "join":
                    return array == null ? null : new Func<object[], object>(args => array.Join(Argument(args, 0) == null ? "," : Convert.ToString(args[0], true)));
                case "charCodeAt":
                    return text == null ? null : new Func<object[], object>(args =>
                    {
                        double index = Convert.ToInteger(Argument(args, 0));
                        return index >= 0 && index < text.Length ? (double)text[(int)index] : double.NaN;
                    });
                case "substr":
                    return text == null ? null : new Func<object[], object>(args =>
                    {
                        double start = Convert.ToInteger(Argument(args, 0));
                        start = start < 0 ? Math.Max(text.Length + start, 0) : Math.Min(start, text.Length);
                        double count = Argument(args, 1) == null ? double.PositiveInfinity : Convert.ToInteger(args[1]);
                        count = Math.Min(Math.Max(count, 0), text.Length - start);
                        return text.Substring((int)start, (int)count);
                    });
                case "toLowerCase":
                    return text == null ? null : new Func<object[], object>(args => text.ToLowerInvariant());
                case "toString":
                    if (Convert.IsNumber(target))
                        return new Func<object[], object>(args => Convert.ToString(Convert.ToNumber(target), Argument(args, 0) == null ? 10 : Convert.ToInt32(args[0])));
                    break;
            }
            return array != null ? array[Convert.ToNumber(key)] : null;
        }
    }
}
