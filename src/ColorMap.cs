/*
 * Holds one color rule: a column name, a condition, a value text and the fore and back colors to
 * use when a cell matches. Setting Value or Condition calls Init, which splits the value on ';'
 * and parses the numbers that the numeric conditions need. Match then tests a cell's text against
 * the parsed fields. BackBrush and ForeBrush give brushes that stay valid until the colors change.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Solvator.Controls
{
    /// <summary>
    /// This class maintains the parameters of each color map condition entry
    /// </summary>
    public class ColorMap
    {
        public string ColumnName { get; set; } = "";
        private string _value = "";
        private ConditionType _condition = ConditionType.Equal;

        public Color ForeColor { get; set; } = Color.FromArgb(0, 33, 44);
        public Color BackColor { get; set; } = Color.FromArgb(229, 59, 39);

        private SolidBrush _backBrush = null;
        private SolidBrush _foreBrush = null;

        public ColorMap()
        {
        }

        /// <summary>
        /// Value is set before Condition stays at its default Equal, so Init parses as for Equal.
        /// </summary>
        public ColorMap(string col, string val, Color back, Color fore)
        {
            ColumnName = col;
            Value = val;
            BackColor = back;
            ForeColor = fore;
        }

        public ColorMap(Enum col, string val, Color back, Color fore)
        {
            ColumnName = col.ToString();
            Value = val;
            BackColor = back;
            ForeColor = fore;
        }

        /// <summary>
        /// Condition is assigned after Value, so Init runs again and parses for the given
        /// condition.
        /// </summary>
        public ColorMap(Enum col, string val, ConditionType condition, Color back, Color fore)
        {
            ColumnName = col.ToString();
            Value = val;
            BackColor = back;
            Condition = condition;
            ForeColor = fore;
        }

        public ColorMap(string col, string val, ConditionType condition, Color back, Color fore)
        {
            ColumnName = col;
            Value = val;
            BackColor = back;
            Condition = condition;
            ForeColor = fore;
        }

        public string Value
        {
            get => _value;
            set
            {
                _value = value;
                Init();
            }
        }

        public ConditionType Condition
        {
            get => _condition;
            set
            {
                _condition = value;
                Init();
            }
        }

        public SolidBrush BackBrush
        {
            get
            {
                // The brush is made on first use and made again when BackColor has changed since;
                // the old one is disposed, so callers should not keep or dispose the returned
                // brush.
                if (_backBrush == null || _backBrush.Color != BackColor)
                {
                    _backBrush?.Dispose();
                    _backBrush = new SolidBrush(BackColor);
                }
                return _backBrush;
            }
        }

        public SolidBrush ForeBrush
        {
            get
            {
                if (_foreBrush == null || _foreBrush.Color != ForeColor)
                {
                    _foreBrush?.Dispose();
                    _foreBrush = new SolidBrush(ForeColor);
                }
                return _foreBrush;
            }
        }

        public enum ConditionType
        {
            Equal,
            NotEqual,
            Greater,
            Less,
            GreaterEqual,
            LessEqual,
            Between,
            In
        }

        /// <summary>
        /// Parsed threshold for Greater, Less, GreaterEqual and LessEqual.
        /// </summary>
        internal double value;
        internal double minValue;
        internal double maxValue;
        /// <summary>
        /// Value split on ';'; In tests against these pieces.
        /// </summary>
        internal string[] values;
        internal void Init()
        {
            if (Value == "") return;

            // Example: "10;20" gives two pieces, so Between gets minValue 10 and maxValue 20.
            values = Value.Split(new char[] { ';' });
            switch (Condition)
            {
                case ConditionType.Greater:
                case ConditionType.Less:
                case ConditionType.GreaterEqual:
                case ConditionType.LessEqual:
                    if (values.Length < 1) return;
                    value = 0;
                    // A piece that does not parse leaves the number at 0; double.TryParse uses the
                    // current culture's number format.
                    double.TryParse(values[0], out value);
                    break;
                case ConditionType.Between:
                    if (values.Length < 2) return;
                    minValue = maxValue = 0;
                    double.TryParse(values[0], out minValue);
                    double.TryParse(values[1], out maxValue);
                    break;
            }
        }

        /// <summary>
        /// Equal, NotEqual and In compare exact strings. The numeric conditions parse the cell text
        /// with double.TryParse, and Between includes both ends. Cell text that is not a number,
        /// such as the empty text of a null cell, meets no numeric condition.
        /// </summary>
        internal bool Match(string str_value)
        {
            double d;
            switch (Condition)
            {
                case ConditionType.Equal:
                    // Compares the whole Value text, without splitting on ';'.
                    return str_value == Value;
                case ConditionType.NotEqual:
                    return str_value != Value;
                case ConditionType.Greater:
                    return double.TryParse(str_value, out d) && d > value;
                case ConditionType.GreaterEqual:
                    return double.TryParse(str_value, out d) && d >= value;
                case ConditionType.Less:
                    return double.TryParse(str_value, out d) && d < value;
                case ConditionType.LessEqual:
                    return double.TryParse(str_value, out d) && d <= value;
                case ConditionType.Between:
                    return double.TryParse(str_value, out d) && d >= minValue && d <= maxValue;
                case ConditionType.In:
                    // Exact piece match: with Value "A;B", "B" matches but "A;B" does not.
                    return values.Contains(str_value);
                default:
                    return false;
            }
        }
    }
}
