// Plain stand-in for the PerpetuumSoft gauge library, a renderer that no registry serves.
// Written from the panel's calls only. The instrumentation stream is this stand-in's own format,
// one element a line ("Slider Airspeed"), and the widget paints each visible element as one line
// of text, its name and value, so that what the program sets can be seen.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PerpetuumSoft.Instrumentation
{
    public sealed class Instrument
    {
        private readonly Control owner;
        internal readonly List<Model.Element> Elements = new List<Model.Element>();

        internal Instrument(Control owner, string stream)
        {
            this.owner = owner;
            foreach (string line in stream.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Trim().Split(' ');
                var element = (Model.Element)Activator.CreateInstance(Type.GetType("PerpetuumSoft.Instrumentation.Model." + parts[0], true));
                element.Name = parts[1];
                element.Instrument = this;
                Elements.Add(element);
            }
        }

        public object GetObject(string name)
        {
            return Elements.Find(e => e.Name == name);
        }

        public void Recalculate()
        {
            owner.Invalidate();
        }
    }
}

namespace PerpetuumSoft.Instrumentation.Model
{
    public abstract class Element
    {
        private bool visible = true;
        internal Instrument Instrument;
        public string Name { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }

        protected void Changed()
        {
            if (Instrument != null) Instrument.Recalculate();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public sealed class Group : Element { }

    public sealed class Needle : Element { }

    public sealed class Slider : Element
    {
        private double value;
        public double Value { get { return value; } set { this.value = value; Changed(); } }
        public override string ToString() { return Name + " " + value; }
    }

    public sealed class Label : Element
    {
        private string text = string.Empty;
        public string Text { get { return text; } set { text = value; Changed(); } }
        public override string ToString() { return Name + " " + text; }
    }

    public sealed class Scale : Element
    {
        private double minimum;
        private double maximum;
        public double Minimum { get { return minimum; } set { minimum = value; Changed(); } }
        public double Maximum { get { return maximum; } set { maximum = value; Changed(); } }
        public override string ToString() { return Name + " " + minimum + ".." + maximum; }
    }
}

namespace PerpetuumSoft.Instrumentation.Windows.Forms
{
    public class IndicatorWidget : UserControl
    {
        private string stream = string.Empty;
        private double zoomScale = 1;

        public IndicatorWidget()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Instrument = new Instrument(this, stream);
        }

        public Instrument Instrument { get; private set; }
        public double Maximum { get; set; }
        public double Minimum { get; set; }
        public bool HideFocusRectangle { get; set; }

        public string InstrumentationStream
        {
            get { return stream; }
            set { stream = value; Instrument = new Instrument(this, value); Invalidate(); }
        }

        public double ZoomScale
        {
            get { return zoomScale; }
            set { zoomScale = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The form may place the widget above its top edge: start where the form shows it.
            float top = Math.Max(0, -Top);
            using (var font = new Font(FontFamily.GenericSansSerif, (float)(8 * zoomScale)))
            {
                float lineHeight = font.GetHeight(e.Graphics);
                float x = 0, y = top;
                foreach (Model.Element element in Instrument.Elements)
                {
                    if (!element.Visible) continue;
                    if (y + lineHeight > Height)
                    {
                        x += Width / 3f;
                        y = top;
                    }
                    e.Graphics.DrawString(element.ToString(), font, Brushes.Yellow, x, y);
                    y += lineHeight;
                }
            }
        }
    }
}
