// Stand-in for Aspose.Cells as FormulaEngine uses it: workbooks of worksheets whose cells are
// named ("a1", "price") and hold values. A worksheet calculates a formula ("=a1*2") over its cells.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Aspose.Cells
{
    public enum SheetType
    {
        Worksheet
    }

    public class Workbook
    {
        /// <summary>
        /// Aspose.Cells gives a new Workbook one worksheet already; this stub starts with none, so
        /// index 0 exists only after Add.
        /// </summary>
        public WorksheetCollection Worksheets = new WorksheetCollection();
    }

    public class WorksheetCollection
    {
        private List<Worksheet> sheets = new List<Worksheet>();

        public int Add(SheetType a_type)
        {
            sheets.Add(new Worksheet());
            return sheets.Count - 1;
        }

        public Worksheet this[int a_index]
        {
            get { return sheets[a_index]; }
        }
    }

    public class Worksheet
    {
        public Cells Cells = new Cells();

        public object CalculateFormula(string a_formula)
        {
            return new FormulaParser(a_formula.TrimStart('='), Cells).parse();
        }
    }

    public class Cells
    {
        private Dictionary<string, Cell> cells = new Dictionary<string, Cell>(StringComparer.OrdinalIgnoreCase);

        public Cell this[string a_name]
        {
            get
            {
                Cell _cell;
                if (!cells.TryGetValue(a_name, out _cell))
                    cells[a_name] = _cell = new Cell(null);
                return _cell;
            }
        }

        internal object valueOf(string a_name)
        {
            Cell _cell;
            return cells.TryGetValue(a_name, out _cell) ? _cell.Value : null;
        }
    }

    public class Cell
    {
        public object Value { get; private set; }

        internal Cell(object a_value)
        {
            Value = a_value;
        }

        public void PutValue(object a_value)
        {
            Value = a_value;
        }

        public void PutValue(decimal a_value)
        {
            Value = a_value;
        }

        public void PutValue(string a_value)
        {
            Value = a_value;
        }
    }

    /// <summary>
    /// Evaluates a formula: numbers, "text", cell names, + - * / ^ &amp;, comparisons, brackets and
    /// the functions IF, AND, OR, NOT, SUM, MIN, MAX, ABS and ROUND.
    /// </summary>
    internal class FormulaParser
    {
        private string text;
        private int pos;
        private Cells cells;

        internal FormulaParser(string a_text, Cells a_cells)
        {
            text = a_text;
            cells = a_cells;
        }

        internal object parse()
        {
            object _value = comparison();
            skip();
            if (pos < text.Length)
                throw new FormatException("Unexpected '" + text[pos] + "' in formula " + text);
            return _value;
        }

        private void skip()
        {
            while (pos < text.Length && Char.IsWhiteSpace(text[pos]))
                pos++;
        }

        private bool take(string a_token)
        {
            skip();
            if (String.CompareOrdinal(text, pos, a_token, 0, a_token.Length) != 0)
                return false;
            pos += a_token.Length;
            return true;
        }

        private object comparison()
        {
            object _left = concat();
            foreach (string _op in new[] { "<>", "<=", ">=", "=", "<", ">" })
            {
                if (take(_op))
                {
                    object _right = concat();
                    int _cmp = (isNumber(_left) && isNumber(_right)) ? number(_left).CompareTo(number(_right))
                        : String.Compare(Convert.ToString(_left, CultureInfo.InvariantCulture), Convert.ToString(_right, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                    switch (_op)
                    {
                        case "<>": return _cmp != 0;
                        case "<=": return _cmp <= 0;
                        case ">=": return _cmp >= 0;
                        case "=": return _cmp == 0;
                        case "<": return _cmp < 0;
                        default: return _cmp > 0;
                    }
                }
            }
            return _left;
        }

        private object concat()
        {
            object _left = sum();
            while (take("&"))
                _left = Convert.ToString(_left, CultureInfo.InvariantCulture) + Convert.ToString(sum(), CultureInfo.InvariantCulture);
            return _left;
        }

        private object sum()
        {
            object _left = product();
            while (true)
            {
                if (take("+")) _left = number(_left) + number(product());
                else if (take("-")) _left = number(_left) - number(product());
                else return _left;
            }
        }

        private object product()
        {
            object _left = power();
            while (true)
            {
                if (take("*")) _left = number(_left) * number(power());
                else if (take("/")) _left = number(_left) / number(power());
                else return _left;
            }
        }

        private object power()
        {
            object _left = unary();
            // The right side recurses, so 2^3^2 is 2^9 = 512 here. Excel and Aspose.Cells work
            // left to right and give 64.
            if (take("^"))
                return (decimal)Math.Pow((double)number(_left), (double)number(power()));
            return _left;
        }

        private object unary()
        {
            if (take("-"))
                return -number(unary());
            if (take("+"))
                return number(unary());
            return primary();
        }

        private object primary()
        {
            skip();
            if (take("("))
            {
                object _value = comparison();
                expect(")");
                return _value;
            }
            if (pos < text.Length && text[pos] == '"')
            {
                int _end = text.IndexOf('"', pos + 1);
                string _str = text.Substring(pos + 1, _end - pos - 1);
                pos = _end + 1;
                return _str;
            }
            int _start = pos;
            if (pos < text.Length && (Char.IsDigit(text[pos]) || text[pos] == '.'))
            {
                while (pos < text.Length && (Char.IsDigit(text[pos]) || text[pos] == '.'))
                    pos++;
                return Decimal.Parse(text.Substring(_start, pos - _start), CultureInfo.InvariantCulture);
            }
            while (pos < text.Length && (Char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '$'))
                pos++;
            if (pos == _start)
                throw new FormatException("Unexpected end of formula " + text);
            string _name = text.Substring(_start, pos - _start);
            if (take("("))
                return function(_name.ToUpperInvariant());
            if (_name.Equals("TRUE", StringComparison.OrdinalIgnoreCase))
                return true;
            if (_name.Equals("FALSE", StringComparison.OrdinalIgnoreCase))
                return false;
            // "$a1" is an absolute reference to cell a1.
            object _cell = cells.valueOf(_name.Replace("$", ""));
            return (_cell is string _text && Decimal.TryParse(_text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal _num)) ? _num : _cell;
        }

        private object function(string a_name)
        {
            List<object> _args = new List<object>();
            if (!take(")"))
            {
                do
                    _args.Add(comparison());
                while (take(","));
                expect(")");
            }
            switch (a_name)
            {
                case "IF": return truth(_args[0]) ? _args[1] : (_args.Count > 2 ? _args[2] : false);
                case "AND": return _args.TrueForAll(truth);
                case "OR": return _args.Exists(truth);
                case "NOT": return !truth(_args[0]);
                case "SUM": return _args.ConvertAll(number).Sum();
                case "MIN": return _args.ConvertAll(number).Min();
                case "MAX": return _args.ConvertAll(number).Max();
                case "ABS": return Math.Abs(number(_args[0]));
                case "ROUND": return Math.Round(number(_args[0]), (int)number(_args[1]), MidpointRounding.AwayFromZero);
                // Aspose.Cells evaluates the full Excel function set; this stub knows only the
                // nine named above and throws FormatException for any other.
                default: throw new FormatException("Unknown function " + a_name);
            }
        }

        private void expect(string a_token)
        {
            if (!take(a_token))
                throw new FormatException("Expected '" + a_token + "' in formula " + text);
        }

        private static bool isNumber(object a_value)
        {
            return a_value is decimal || a_value is int || a_value is double || a_value is bool;
        }

        private static decimal number(object a_value)
        {
            if (a_value == null)
                return 0m;
            if (a_value is bool _b)
                return _b ? 1m : 0m;
            return Convert.ToDecimal(a_value, CultureInfo.InvariantCulture);
        }

        private static bool truth(object a_value)
        {
            return a_value is bool _b ? _b : number(a_value) != 0m;
        }
    }
}
