/*
 * Shows part of a semantic network as labels on the form, joined by red lines. Words typed into
 * the text box become bold labels, and the nodes on the path the network finds between each pair
 * of them become plain labels. Double-clicking a label in expand mode adds its network neighbours;
 * in move mode, dragging a label drops it elsewhere on the form. Each new label records links to
 * neighbours that already have labels, and the form and each label draw those links. The window
 * position and size are read from and written back to the shared configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections;
using Lorrorel;

namespace Unarch5
{
    public partial class FormGraph : Form
    {
        private SemanticNetwork cm;
        /// <summary>
        /// Maps symbol text to its label; AddSymbol checks it so each symbol gets at most one
        /// label.
        /// </summary>
        private Hashtable symbolToLabel = new Hashtable();
        /// <summary>
        /// A single generator is kept, so labels created in quick succession get different
        /// positions.
        /// </summary>
        private Random rndObj = new Random();
        
        public FormGraph()
        {
            InitializeComponent();
            // The network comes from the cluster manager's single instance, so every lookup here
            // sees that shared data.
            cm = GlobalClusterManager.GetInstance().SemanticNetwork;
        }

        private void LoadSettings()
        {
            Configuration c = Configuration.GetInstance();
            this.Location = c.FormGraphSettings.Location;
            this.Size = c.FormGraphSettings.Size;
        }

        private void StoreSettings()
        {
            Configuration c = Configuration.GetInstance();
            c.FormGraphSettings.Location = this.Location;
            c.FormGraphSettings.Size = this.Size;
        }

        private void FormGraph_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private void FormGraph_FormClosing(object sender, FormClosingEventArgs e)
        {
            StoreSettings();
        }

        private void FormGraph_DragEnter(object sender, DragEventArgs e)
        {
            // Only a dragged MyLabel is accepted, so FormGraph_DragDrop can cast the data without
            // checking it.
            if (e.Data.GetDataPresent(typeof(MyLabel)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!radioButtonMove.Checked)
                return;
                
            // The label itself is the drag payload, and FormGraph_DragDrop moves it.
            DataObject d = new DataObject(sender);
            DoDragDrop(d, DragDropEffects.All);
        }

        private void AddSymbol(string symbol, bool bold)
        {
            if(!symbolToLabel.ContainsKey(symbol))
            {
                MyLabel lbl = new MyLabel();
                lbl.SuspendLayout();
                // Setting Parent adds the label to this.Controls, which the paint and clear
                // methods scan.
                lbl.Parent = this;
                lbl.Text = symbol;
                if (bold)
                    lbl.Font = new Font(lbl.Font, FontStyle.Bold);
                lbl.AutoSize = true;
                lbl.BackColor = Color.White;
                lbl.Left = rndObj.Next(this.Width);
                // Random.Next(n) returns 0 to n-1, so the label's top edge falls below the top
                // panel.
                lbl.Top = this.panelTop.Height + rndObj.Next(this.Height - this.panelTop.Height);
                lbl.MouseDown += new MouseEventHandler(label1_MouseDown);
                lbl.DoubleClick += new EventHandler(label1_DoubleClick);
                lbl.Paint += new PaintEventHandler(label1_Paint);
                lbl.ResumeLayout();
                symbolToLabel[symbol] = lbl;
                // Runs after the label is registered, so a neighbour lookup never matches the
                // label itself.
                AddNeighbourLabels(symbol, lbl);
            }
        }

        private void AddSymbol(string symbol)
        {
            AddSymbol(symbol, false);
        }

        private void AddNeighbourLabels(string symbol, MyLabel lbl)
        {
            Node n = cm.GetNode(symbol);
            if (n == null)
                return;
                
            // Links go only into the new label's list. The neighbour's existing label is not
            // updated, so each line is stored once.
            for (Node n2 = n.GetFirstNeighbour(); n2 != null; n2 = n.GetNextNeighbour())
            {
                string str = n2.ToString();
                MyLabel l = (MyLabel)symbolToLabel[str];
                if (l != null)
                    lbl.AddNeighbour(l);
            }
        }
        
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // A null separator splits on whitespace, and empty entries are dropped; "A  B" gives
            // ["A", "B"].
            string[] splitout = this.textBoxAdd.Text.ToUpper().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            foreach(string s1 in splitout)
            {
                this.AddSymbol(s1, true);
            }
            
            foreach(string s1 in splitout)
            {
                foreach(string s2 in splitout)
                {
                    // Keeps only pairs with s1 ordered before s2. This skips self-pairs and
                    // repeated words and searches each pair once; "A B C" searches A-B, A-C and
                    // B-C.
                    if (s1.CompareTo(s2) >= 0)
                        continue;
                        
                    List<Node> path = new List<Node>();
                    cm.FindPath(s1, s2, path);
                    foreach(Node n in path)
                    {
                        string name = n.ToString();
                        // Path nodes are added as plain labels, and any symbol that already has a
                        // label, such as the bold end points, is skipped.
                        this.AddSymbol(name);
                    }
                }
            }
            
            this.Invalidate();
        }
        
        private void FormGraph_DragDrop(object sender, DragEventArgs e)
        {
            Point mousePosition = this.PointToClient(new Point(e.X, e.Y));
            MyLabel l1 = (MyLabel)e.Data.GetData(typeof(MyLabel));
            // Centres the label horizontally on the cursor; with the cursor at x=300 and a
            // 40-pixel-wide label, Left becomes 280.
            l1.Left = mousePosition.X - l1.Width/2;
            l1.Top = mousePosition.Y;
            // Repaints the form so lines follow the moved label.
            Invalidate();
        }
        
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void label1_DoubleClick(object sender, EventArgs e)
        {
            if (!this.radioButtonExpand.Checked)
                return;
            
            Cursor.Current = Cursors.WaitCursor;

            string symbol = (sender as MyLabel).Text;
            Node n = cm.GetNode(symbol);
            if (n == null)
                return;
                
            for (Node n2 = n.GetFirstNeighbour(); n2 != null; n2 = n.GetNextNeighbour())
            {
                // New labels link themselves to this one and to any other neighbours that already
                // have labels.
                this.AddSymbol(n2.ToString());
            }

            Cursor.Current = Cursors.Default;            
            this.Invalidate();
        }

        private void textBoxAdd_Enter(object sender, EventArgs e)
        {
            // Makes Enter in the text box trigger buttonAdd again.
            this.AcceptButton = this.buttonAdd;
        }
        
        private void FormGraph_Paint(object sender, PaintEventArgs e)
        {
            PaintConnectionsBetweenLabels(e);
        }
        
        /// <summary>
        /// Lines are drawn on the form's surface, so labels cover the parts that pass under them.
        /// </summary>
        private void PaintConnectionsBetweenLabels(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Pen pen1 = new Pen(Color.Red, 1F);
            foreach(Control c in this.Controls)
            {
                if (c is MyLabel)
                {
                    // Lines run between label centres.
                    int x1 = (c as MyLabel).Left + (c as MyLabel).Width / 2;
                    int y1 = (c as MyLabel).Top + (c as MyLabel).Height / 2;
                    List<MyLabel> neighbourLabels = (c as MyLabel).NeighbourLabels;
                    foreach (MyLabel lbl2 in neighbourLabels)
                    {
                        int x2 = lbl2.Left + lbl2.Width / 2;
                        int y2 = lbl2.Top + lbl2.Height / 2;
                        graphics.DrawLine(pen1, new Point(x1, y1), new Point(x2, y2));
                    }
                }
            }
            pen1.Dispose();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Runs backwards because removing a label shifts the later indices down. The top panel
            // stays because it is not a MyLabel.
            for(int i=this.Controls.Count-1;i>=0; i--)
            {
                if (this.Controls[i] is MyLabel)
                {
                    // Disposing removes the label; a bold label's own font goes with it.
                    Control lbl = this.Controls[i];
                    Font font = lbl.Font;
                    lbl.Dispose();
                    // The form's own font is shared and is not disposed here.
                    if (font != this.Font)
                        font.Dispose();
                }
            }
            // Emptying the map lets the same symbols be added again later.
            symbolToLabel.Clear();
            this.Invalidate();
        }

        private void label1_Paint(object sender, PaintEventArgs e)
        {
            if (!(sender is MyLabel))
                return;
            MyLabel lbl1;
            lbl1 = (MyLabel)sender;

            Graphics graphics = e.Graphics;
            Pen pen1 = new Pen(Color.Red, 1F);
            // The label paints on its own surface, so form coordinates are moved by its position.
            int x1 = lbl1.Width/2;
            int y1 = lbl1.Height/2;
            List<MyLabel> neighbourLabels = lbl1.NeighbourLabels;
            foreach(MyLabel lbl2 in neighbourLabels)
            {
                // A label draws only to neighbours whose hash is not larger than its own.
                if (lbl1.GetHashCode() < lbl2.GetHashCode())
                {
                    // Die andere Kante wird 'von innen' gezeichnet
                    continue;
                }
                // For example, with lbl1.Left = 100 and lbl2 at Left 250 and 40 wide, x2 = 250 -
                // 100 + 20 = 170.
                int x2 = lbl2.Left - lbl1.Left + lbl2.Width/2;
                int y2 = lbl2.Top - lbl1.Top + lbl2.Height/2;
                graphics.DrawLine(pen1, new Point(x1,y1), new Point(x2,y2));
            }
            pen1.Dispose();
        }
    }

    /// <summary>
    /// A label that keeps the labels it is linked to, so the paint handlers can draw lines to them.
    /// </summary>
    class MyLabel : Label
    {
        private List<MyLabel> m_NeighbourLabels = new List<MyLabel>();
        public List<MyLabel> NeighbourLabels
        {
            get { return m_NeighbourLabels; }
        }

        public void AddNeighbour(MyLabel l)
        {
            // Duplicates are not checked. A label added twice is drawn twice.
            m_NeighbourLabels.Add(l);
        }

        public void Clear()
        {
            m_NeighbourLabels.Clear();
        }
    }
}
