/*
 * Keeps a named, colored series of decimal values that is capped at a maximum count, and drops the
 * oldest entries when adding or lowering the cap would exceed that count.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ProxyUI
{
    public class DiagramColumn
    {
        public DiagramColumn(string name, Color color)
        {
            this.name = name;
            this.color = color;
        }

        public DiagramColumn(string name, Color color, int maxSize)
        {
            this.name = name;
            this.color = color;
            this.maxSize = maxSize;
        }

        public int MaxSize
        {
            get
            {
                return maxSize;
            }
            set
            {
                // Lowering the cap trims from the front so only the newest values remain; for
                // example, 10 values and a new cap of 4 removes the first 6. Raising the cap keeps
                // every value.
                if (value < maxSize && values.Count > value)
                {
                    values.RemoveRange(0, values.Count - value);
                }
                maxSize = value;
            }
        }

        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        public List<decimal> Values
        {
            get
            {
                return values;
            }
        }

        public void AddValue(decimal value)
        {
            // Once the series is full, each add first drops the oldest value, so the count stays
            // at the cap.
            if (values.Count >= maxSize)
            {
                values.RemoveAt(0);
            }
            values.Add(value);
        }

        private string name;
        private Color color;
        /// <summary>
        /// The two-argument constructor leaves this default cap in place.
        /// </summary>
        private int maxSize = 2048;
        private List<decimal> values = new List<decimal>();
    }
}
