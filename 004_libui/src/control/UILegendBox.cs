/*
 * Draws a horizontal legend. The AddLegend overloads append items holding text, a marker type name
 * and one to three colours, and each append or reset invalidates the control together with its
 * children so the docked panel repaints. Painting happens in the panel's Paint handler. It walks
 * the list in insertion order, draws a small marker chosen by the type name, then draws the text
 * in the first colour, advancing by one fixed step per item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;

namespace lib.ui.control
{
    public class UILegendBox : UserControl
    {
        /// <summary>
        /// Docked to fill the control. Its Paint event is where every legend item is drawn, so
        /// items appear only when this panel repaints.
        /// </summary>
        private UIFlowLayoutPanel uiFlowLayoutPanel1;

        /// <summary>
        /// 범례 항목을 담습니다.
        /// </summary>
        List<LegendItem> legendList;

        public UILegendBox()
        {
            InitializeComponent();
            this.legendList = new List<LegendItem>();
        }

        /// <summary>
        /// Single-colour item: the unused colours are Color.Empty and size records how many colours
        /// were supplied. Invalidate(true) is needed because drawing is hooked to the child panel,
        /// not to this control.
        /// </summary>
        public void AddLegend(string a_text, string a_type, Color a_color)
        {
            LegendItem li = new LegendItem();

            li.Color1 = a_color;
            li.Color2 = Color.Empty;
            li.Color3 = Color.Empty;
            li.Text = a_text;
            li.size = 1;
            li.Type = a_type;

            this.legendList.Add(li);
            this.Invalidate(true);
        }

        public void AddLegend(string a_text, string a_type, Color a_color, Color a_color2)
        {
            LegendItem li = new LegendItem();

            li.Color1 = a_color;
            li.Color2 = a_color2;
            li.Color3 = Color.Empty;
            li.Text = a_text;
            li.size = 2;
            li.Type = a_type;

            this.legendList.Add(li);
            this.Invalidate(true);
        }

        public void AddLegend(string a_text, string a_type, Color a_color1, Color a_color2, Color a_color3)
        {
            LegendItem li = new LegendItem();

            li.Color1 = a_color1;
            li.Color2 = a_color2;
            li.Color3 = a_color3;
            li.Text = a_text;
            li.size = 3;
            li.Type = a_type;
            this.legendList.Add(li);
            this.Invalidate(true);
        }

        public void setFont(Font a_font, double a_font_size, Color a_font_color)
        {
        }

        private void L_detail_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Both terms use integer division. With a 300-pixel panel and 3 items: 300/2 - 3/2*40
            // = 150 - 40 = 110. With 1 item the offset is 0, so drawing starts at the middle.
            float left = this.uiFlowLayoutPanel1.Width / 2 - legendList.Count / 2 * 40;

            message_obj mo = new message_obj("e.text", "표준화", 9.0, Color.Black);
            // The step between items is measured once from this fixed sample message and scaled by
            // 1.09, so every item advances by the same width whatever its own text length.
            double p = mo.GetMessageSize(g).Multiply(1.09).W;

            foreach (LegendItem li in this.legendList)
            {
                // A type name not listed below draws no marker, but its text is still drawn and
                // the position still advances.
                switch (li.Type)
                {
                    case "circle1" :
                        g.FillEllipse(new SolidBrush(li.Color1), left, 8, 12, 12);
                        break;

                    case "circle2" :
                        // GDI+ angles run clockwise from the positive x-axis, so 90 to 270 fills
                        // the left half in Color1 and 270 onward fills the right half in Color2.
                        g.FillPie(new SolidBrush(li.Color1), left, 8, 12, 12, 90, 180);
                        g.FillPie(new SolidBrush(li.Color2), left, 8, 12, 12, 270, 180);
                        break;

                    case "circle3" :
                        g.FillPie(new SolidBrush(li.Color1), left, 8, 12, 12, 90, 90);
                        g.FillPie(new SolidBrush(li.Color2), left, 8, 12, 12, 270, 90);
                        // The full Color3 circle is painted last, on top of the two quarter
                        // slices.
                        g.FillEllipse(new SolidBrush(li.Color3), left, 8, 12, 12);
                        break;

                    case "rect1":
                        g.FillRectangle(new SolidBrush(li.Color1), left, 13, 15, 3);
                        break;

                    case "rect2":
                        g.FillRectangle(new SolidBrush(li.Color1), left, 13, 15, 3);
                        g.FillRectangle(new SolidBrush(li.Color2), left + 8, 8, 3, 12);
                        break;

                    case "rect3":
                        g.FillRectangle(new SolidBrush(li.Color1), left, 8, 3, 15);
                        g.FillRectangle(new SolidBrush(li.Color2), left + 8, 13, 15, 3);
                        g.FillRectangle(new SolidBrush(li.Color3), left + 16, 8, 3, 12);
                        break;
                }


                mo.MessageText = li.Text;

                // Text starts 14 pixels right of the marker's left edge and is drawn in the item's
                // first colour.
                g.DrawString(li.Text, new Font(mo.Font, FontStyle.Regular), new SolidBrush(li.Color1), left + 14, 5);

                left += (float)p;
            }
        }

        private void InitializeComponent()
        {
            this.uiFlowLayoutPanel1 = new UIFlowLayoutPanel();
            this.SuspendLayout();
            // 
            // uiFlowLayoutPanel1
            // 
            this.uiFlowLayoutPanel1.Dock = DockStyle.Fill;
            this.uiFlowLayoutPanel1.Name = "uiFlowLayoutPanel1";
            this.uiFlowLayoutPanel1.Paint += L_detail_Paint;
            // 
            // UILegendBox
            // 
            this.Controls.Add(this.uiFlowLayoutPanel1);
            this.Name = "UILegendBox";
            this.ResumeLayout(false);
        }

        public void reset()
        {
            this.legendList.Clear();
            this.Invalidate(true);
        }

        class LegendItem
        {
            string text;
            string type;
            Color color1;
            Color color2;
            Color color3;
            int itemSize;

            public string Text
            {
                get { return this.text; }
                set { this.text = value; }
            }

            public string Type
            {
                get { return this.type; }
                set { this.type = value; }
            }            

            public Color Color1
            {
                get { return this.color1; }
                set { this.color1 = value; }
            }

            public Color Color2
            {
                get { return this.color2; }
                set { this.color2 = value; }
            }

            public Color Color3
            {
                get { return this.color3; }
                set { this.color3 = value; }
            }

            public int size
            {
                get { return this.itemSize; }
                set { this.itemSize = value; }
            }
        }
    }
}
