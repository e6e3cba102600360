/*
 * Pairs a node with a copy of an integer mark, so later changes to the node's own Mark do not
 * alter these entries. Adds comparison methods for sorting such pairs by mark in either direction.
 */
using System;
using System.Collections.Generic;
using Symps;

namespace Lorrorel
{
    public class NodeAndMark
    {
        public Node Node;
        public int Mark;

        public static List<NodeAndMark> ToNodeAndMark(List<Node> nodes)
        {
            List<NodeAndMark> result = new List<NodeAndMark>();

            foreach (Node n in nodes)
            {
                NodeAndMark m = new NodeAndMark();
                m.Node = n;
                m.Mark = n.Mark;
                result.Add(m);
            }
            return result;
        }
        public override string ToString()
        {
            return this.Node.ToString() + " " + Mark.ToString();
        }
        /// <summary>
        /// The negation reverses CompareTo, so List.Sort puts the highest marks first.
        /// </summary>
        public static int  CmpNodeAndMarkDesc( NodeAndMark p1, NodeAndMark p2)
        {
	        return -p1.Mark.CompareTo( p2.Mark);
        }

        public static int CmpNodeAndMarkAsc(NodeAndMark p1, NodeAndMark p2)
        {
            return p1.Mark.CompareTo(p2.Mark);
        }
    }
}
