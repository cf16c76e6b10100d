/*
 * Represents a byte count together with a display unit and the amount in that unit, using the
 * unit's integer value as the power of 1024. Setting Bytes or Code re-derives Amount through
 * ConvertTo, while setting Amount from outside re-derives Bytes. A busy flag stops the setters and
 * ConvertTo from calling each other endlessly. Each change that touches the unit or amount
 * rebuilds the display text. Equality needs both the byte count and the unit to match, whereas
 * ordering compares bytes only.
 */
namespace MileNex.Utils
{
    using System;

    /// <summary>
    /// Helper class
    /// </summary>
    public class ByteUnit : IComparable<ByteUnit>, IComparable
    {
        /// <summary>
        /// Object.Equals treats two nulls as equal and otherwise calls the Equals override below.
        /// </summary>
        public static bool operator ==(ByteUnit obj1, ByteUnit obj2)
        {
            return System.Object.Equals(obj1, obj2);
        }

        public static bool operator !=(ByteUnit obj1, ByteUnit obj2)
        {
            return !(System.Object.Equals(obj1, obj2));
        }

        /// <summary>
        /// A null left operand is never greater, and any instance is greater than null.
        /// </summary>
        public static bool operator >(ByteUnit obj1, ByteUnit obj2)
        {
            if (obj1 == null) return false;
            if (obj2 == null) return true;
            return obj1.Bytes > obj2.Bytes;
        }

        public static bool operator <(ByteUnit obj1, ByteUnit obj2)
        {
            if (obj1 == null) return true;
            if (obj2 == null) return false;
            return obj1.Bytes < obj2.Bytes;
        }

        private const double Ratio = 1024.0d;

        private long _Bytes = 0;
        private double _Amount = 0;
        private string _DisplayTitle;
        private ByteUnitCode _Code = ByteUnitCode.B;
        /// <summary>
        /// ConvertTo sets Code and Amount, whose setters call ConvertTo again; while this flag is
        /// set those calls return at once, and the Amount setter leaves _Bytes alone.
        /// </summary>
        private bool _BusyConverting = false;

        public ByteUnit(long bytes)
            : this(bytes, ByteUnitCode.B, true)
        {

        }

        /// <summary>
        /// Multiplies once by 1024 per unit step: 1.5 with a unit value of 2 gives 1572864 bytes,
        /// and the long cast truncates any fraction.
        /// </summary>
        public ByteUnit(double amount, ByteUnitCode code, bool optimize)
        {
            for (int i = (int)code; i > 0; i--)
                amount *= Ratio;
            this.Bytes = (long)(amount);
            if (optimize) Optimize();
            else Code = code;
            // Needed because the setters skip unchanged values: for 0 bytes, Bytes, Code and
            // Amount all stay unchanged, so without this DisplayValue would remain null.
            MakeDisplayTitle();
        }

        public long Bytes
        {
            get { return _Bytes; }
            private set
            {
                if (this.Bytes == value) return;
                _Bytes = value;
                ConvertTo(this.Code);
            }
        }

        public ByteUnitCode Code
        {
            get { return _Code; }
            // Re-expresses the same byte count in the new unit; Bytes itself does not change.
            set
            {
                if (this.Code == value) return;
                _Code = value;
                ConvertTo(this.Code);
                MakeDisplayTitle();
            }
        }

        public double Amount
        {
            get { return _Amount; }
            set
            {
                if (this.Amount == value) return;
                _Amount = value;
                // Set from outside, the amount in the current unit gives the byte count.
                if (!_BusyConverting) _Bytes = (long)(value * Math.Pow(Ratio, (int)this.Code));
                MakeDisplayTitle();
            }
        }

        public string DisplayValue
        {
            get { return _DisplayTitle; }
            private set { _DisplayTitle = value; }
        }

        public void Optimize()
        {
            ConvertTo(null);
        }

        private void MakeDisplayTitle()
        {
            // Units up to KB show a truncated whole number, while larger units show fewer decimals
            // as the amount grows: 1.23456 MB gives "1.235 MB", 5.6789 gives "5.68", 45.67 gives
            // "45.7" and 512.9 gives "512".
            double amount = Math.Round(this.Amount, 3);

            if (this.Code <= ByteUnitCode.KB)
                DisplayValue = string.Format("{0} {1}", (long)amount, this.Code);
            else
            {
                if (amount < 2)
                    DisplayValue = string.Format("{0:0.###} {1}", amount, this.Code);
                else
                    if (amount < 10)
                        DisplayValue = string.Format("{0:0.##} {1}", amount, this.Code);
                    else
                        if (amount < 100)
                            DisplayValue = string.Format("{0:0.#} {1}", amount, this.Code);
                        else
                            DisplayValue = string.Format("{0} {1}", (long)amount, this.Code);
            }
        }

        /// <summary>
        /// With a code, divides Bytes by 1024 that many times; with null, divides while the amount
        /// exceeds 1024, so 1024 bytes stays "1024 B" and 1536 bytes becomes 1.5 KB.
        /// </summary>
        private void ConvertTo(ByteUnitCode? code)
        {
            if (_BusyConverting)
                return;

            _BusyConverting = true;
            int newCode = 0;
            double newAmount = Bytes;

            if (code != null)
            {
                int end = (int)code.Value;
                while (newCode < end)
                {
                    newAmount /= Ratio;
                    newCode++;
                }
            }
            else
            {
                while (newAmount > Ratio)
                {
                    newAmount /= Ratio;
                    newCode++;
                }
            }

            // Set while the flag is on, so the Code setter's own ConvertTo call returns
            // immediately, but the display text is still rebuilt if the unit changed.
            Code = (ByteUnitCode)(newCode);
            Amount = newAmount;

            _BusyConverting = false;
        }

        public override string ToString()
        {
            return DisplayValue;
        }

        public override bool Equals(Object obj)
        {
            ByteUnit other = obj as ByteUnit;
            if (other != null)
            {
                // 1024 bytes held in B and in KB are not Equal, yet CompareTo returns 0 for them;
                // the hash uses bytes only, so equal instances share a hash.
                return other.Bytes == this.Bytes && other.Code == this.Code;
            }
            else return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return this.Bytes.GetHashCode();
        }

        public int CompareTo(ByteUnit other)
        {
            // Null sorts before any instance.
            if (other == null) return 1;
            return this.Bytes.CompareTo(other.Bytes);
        }

        public int CompareTo(Object obj)
        {
            return CompareTo(obj as ByteUnit);
        }
    }
}
