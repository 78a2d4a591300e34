using System;
using System.Drawing;
using System.Windows.Forms;

namespace lib.ui.control
{
    public enum ICON
    {
        FOLD_OPEN16,
        DOCUMENT_SAVE
    }

    /// <summary>
    /// The small images of the screens, drawn when asked for.
    /// </summary>
    public class IMAGE
    {
        public static Bitmap Util(ICON a_icon)
        {
            Bitmap _image = new Bitmap(16, 16);
            using (Graphics _graphics = Graphics.FromImage(_image))
            {
                _graphics.Clear(Color.Transparent);
                switch (a_icon)
                {
                    case ICON.FOLD_OPEN16:
                        _graphics.FillRectangle(Brushes.Goldenrod, 1, 4, 14, 10);
                        _graphics.FillRectangle(Brushes.Gold, 1, 2, 6, 3);
                        break;
                    case ICON.DOCUMENT_SAVE:
                        _graphics.FillRectangle(Brushes.SteelBlue, 1, 1, 14, 14);
                        _graphics.FillRectangle(Brushes.White, 4, 1, 8, 5);
                        break;
                }
            }
            return _image;
        }
    }

    /// <summary>
    /// A text drawn in a font of a size and colour, measured on a graphics.
    /// </summary>
    public class message_obj
    {
        public class MessageSize
        {
            public double W;
            public double H;

            public MessageSize Multiply(double a_factor)
            {
                return new MessageSize { W = W * a_factor, H = H * a_factor };
            }
        }

        public string MessageText;
        public Font Font;
        public Color Color;

        public message_obj(string a_text, string a_font_name, double a_size, Color a_color)
        {
            MessageText = a_text;
            Font = new Font(a_font_name, (float)a_size);
            Color = a_color;
        }

        public MessageSize GetMessageSize(Graphics a_graphics)
        {
            SizeF _size = a_graphics.MeasureString(MessageText, Font);
            return new MessageSize { W = _size.Width, H = _size.Height };
        }
    }

    /// <summary>
    /// Number text conversions of the text boxes.
    /// </summary>
    public class Conv
    {
        /// <summary>
        /// The number without its group commas, cut down to a_decimals places; text that is no
        /// number stays as it is.
        /// </summary>
        public static string grpCommaNumDn(string a_text, int a_decimals)
        {
            decimal _value;
            string _plain = (a_text ?? "").Replace(",", "");
            if (!Decimal.TryParse(_plain, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out _value))
                return a_text;
            decimal _scale = (decimal)Math.Pow(10, a_decimals);
            return (Math.Truncate(_value * _scale) / _scale).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class conv
    {
        public static double strToDouble(object a_value)
        {
            double _value;
            return Double.TryParse(Convert.ToString(a_value), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _value) ? _value : 0;
        }
    }
}
