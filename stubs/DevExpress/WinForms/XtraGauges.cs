// Stand-in for the vendor's XtraGauges: a state-indicator gauge drawn as a coloured lamp per indicator.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Gauges.State;

namespace DevExpress.XtraGauges.Core.Base
{
    public struct PointF2D
    {
        public PointF2D(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }
}

namespace DevExpress.XtraGauges.Core.Model
{
    /// <summary>Lamp shapes: 1 is off (grey), 2 red, 3 yellow, 4 green.</summary>
    public enum StateIndicatorShapeType { ElectricLight1, ElectricLight2, ElectricLight3, ElectricLight4 }

    public interface IIndicatorState
    {
        string Name { get; set; }
        StateIndicatorShapeType ShapeType { get; set; }
    }

    public class IndicatorState : IIndicatorState
    {
        public string Name { get; set; }
        public StateIndicatorShapeType ShapeType { get; set; }
    }
}

namespace DevExpress.XtraGauges.Base
{
    public interface IGauge { string Name { get; set; } }
}

namespace DevExpress.XtraGauges.Win.Gauges.State
{
    public class ItemCollection<T> : Collection<T>
    {
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
    }

    public class StateIndicatorComponent : ISupportInitialize
    {
        int stateIndex;
        internal Control Owner;
        public string Name { get; set; }
        public DevExpress.XtraGauges.Core.Base.PointF2D Center { get; set; }
        public ItemCollection<IIndicatorState> States { get; } = new ItemCollection<IIndicatorState>();
        public int StateIndex { get { return stateIndex; } set { stateIndex = value; Owner?.Invalidate(); } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class StateIndicatorGauge : DevExpress.XtraGauges.Base.IGauge, ISupportInitialize
    {
        public string Name { get; set; }
        public Rectangle Bounds { get; set; }
        public ItemCollection<StateIndicatorComponent> Indicators { get; } = new ItemCollection<StateIndicatorComponent>();
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGauges.Win
{
    public class GaugeControl : Control
    {
        static readonly Color[] Lamps = { Color.Gray, Color.Red, Color.Gold, Color.LimeGreen };

        public GaugeControl() { SetStyle(ControlStyles.ResizeRedraw, true); }
        public ItemCollection<DevExpress.XtraGauges.Base.IGauge> Gauges { get; } = new ItemCollection<DevExpress.XtraGauges.Base.IGauge>();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (var g in Gauges)
            {
                var gauge = g as StateIndicatorGauge;
                if (gauge == null) continue;
                foreach (var c in gauge.Indicators)
                {
                    c.Owner = this;
                    if (c.StateIndex < 0 || c.StateIndex >= c.States.Count) continue;
                    // There are only four shape values here, and each maps to a flat colour by its
                    // position in Lamps. Every indicator fills the gauge's whole Bounds and Center
                    // is ignored, unlike DevExpress, whose indicators draw their shape's own image
                    // placed at their Center.
                    using (var b = new SolidBrush(Lamps[(int)c.States[c.StateIndex].ShapeType]))
                        e.Graphics.FillEllipse(b, gauge.Bounds);
                    e.Graphics.DrawEllipse(Pens.DimGray, gauge.Bounds);
                }
            }
        }
    }
}
