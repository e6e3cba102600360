/*
 * Draws a colored bar from values supplied by an IDistributionProvider onto a WinForms control,
 * one vertical line per pixel column. Paint calls Prepare on each repaint. Prepare walks the
 * provider twice, once to find the minimum and maximum and once to scale each value into 0..1.
 * Paint then maps each column to one of these fractions, which sets both the line's centered
 * length and, through GetRGB, its color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Unarch5
{
    class DistributionBar
    {
        private IDistributionProvider m_DistributionProvider;
        private System.Windows.Forms.Control m_Control;
        private int m_Left;
        private int m_Top;
        private int m_Height;
        private int m_Width;
        private int m_CountOfLines;
        private int m_CountOfDistributionValues;
        /// <summary>
        /// One scaled value in 0..1 per distribution value, filled by Prepare and indexed by Paint.
        /// </summary>
        private List<double> m_Fractions = new List<double>();
        /// <summary>
        /// -1 marks min and max as not yet set, because the provider uses a negative value to end
        /// its sequence.
        /// </summary>
        private double m_Min;
        private double m_Max;

        public DistributionBar(IDistributionProvider distributionProvider, System.Windows.Forms.Control control)
        {
            m_DistributionProvider = distributionProvider;
            m_Control = control;
        }

        /// <summary>
        /// Leaves a one-pixel margin on every side and allows one line per remaining pixel column.
        /// </summary>
        private void Prepare()
        {
            m_Top = 1;
            m_Left = 1;
            m_Height = m_Control.Height - 2;
            m_Width = m_Control.Width - 2;
            m_CountOfLines = m_Width;

            m_Min = -1;
            m_Max = -1;
            m_CountOfDistributionValues = 0;

            // Stops at the first negative value or after as many values as there are lines. Both
            // loops call GetFirstDistributionValue, so the provider must start over each time.
            for (double value = m_DistributionProvider.GetFirstDistributionValue(); value >= 0; value = m_DistributionProvider.GetNextDistributionValue())
            {
                if (value < m_Min || m_Min < 0) m_Min = value;
                if (value > m_Max || m_Max < 0) m_Max = value;
                m_CountOfDistributionValues++;
                if (m_CountOfDistributionValues >= m_CountOfLines) break;
            }

            m_Fractions.Clear();
            m_Fractions.Capacity = m_CountOfDistributionValues;

            {
                int count = 0;
                for (double value = m_DistributionProvider.GetFirstDistributionValue(); value >= 0; value = m_DistributionProvider.GetNextDistributionValue())
                {
                    // For example, values 2, 5 and 8 give min 2 and max 8, which yields fractions
                    // 0, 0.5 and 1. When all values are equal, each fraction is 1, so the bar is
                    // full height.
                    if (m_Max > m_Min) m_Fractions.Add((value - m_Min) / (m_Max - m_Min));
                    else m_Fractions.Add(1);
                    count++;
                    if (count >= m_CountOfLines) break;
                }
            }
        }

        /// <summary>
        /// Maps 0..1 through four linear segments: red at 0, yellow at 0.25, green at 0.5, cyan at
        /// 0.75 and blue at 1. For example, 0.1 becomes 0.4 in the first segment and gives (255,
        /// 102, 0).
        /// </summary>
        private void GetRGB(double fraction, out int r, out int g, out int b)
        {
            if (fraction < 0.25)
            {
                fraction = fraction * 4;
                r = 255;
                g = (int)Math.Round(255 * fraction);
                b = 0;
            }
            else if (fraction < 0.5)
            {
                fraction = fraction - 0.25;
                fraction = fraction * 4;
                r = 255 - (int)Math.Round(255 * fraction);
                g = 255;
                b = 0;
            }
            else if (fraction < 0.75)
            {
                fraction = fraction - 0.5;
                fraction = fraction * 4;
                r = 0;
                g = 255;
                b = (int)Math.Round(255 * fraction);
            }
            else
            {
                fraction = fraction - 0.75;
                fraction = fraction * 4;
                r = 0;
                g = 255 - (int)Math.Round(255 * fraction);
                b = 255;
            }
        }

        public void Paint(System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;

            Prepare();

            for (int i = 0; i < m_CountOfLines; i++)
            {
                double fraction;
                if (m_CountOfDistributionValues > 0)
                {
                    // Spreads the values over the columns. For example, with 198 lines and 3
                    // values, column 100 gives 3 × 0.505 ≈ 1.52, which rounds to index 2. The
                    // clamp below catches rounding up to Count.
                    double d = (double)i / (double)m_CountOfLines;
                    int j = (int)Math.Round(m_CountOfDistributionValues * d);
                    if (j >= m_CountOfDistributionValues) j = m_CountOfDistributionValues - 1;
                    fraction = m_Fractions[j];
                }
                else
                    fraction = 0;
                int r, gr, b;
                // Passing 1 - fraction paints the largest values red and the smallest blue.
                GetRGB(1 - fraction, out r, out gr, out b);
                // One Pen is created and disposed for every line drawn.
                Pen pen = new Pen(Color.FromArgb(r, gr, b), 1);
                int x1, y1, x2, y2;
                x1 = m_Left + i;
                // The line is centered vertically with length Height × fraction. For example,
                // Height 40 and fraction 0.5 give y1 = 11 and y2 = 31.
                y1 = m_Top + (int)Math.Round(0.5 * (m_Height - m_Height * fraction));
                x2 = m_Left + i;
                y2 = m_Top + (int)Math.Round(0.5 * (m_Height + m_Height * fraction));

                g.DrawLine(pen, x1, y1, x2, y2);
                pen.Dispose();
            }
        }
    }
}
