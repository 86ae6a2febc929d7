/*
 * Holds a peak point and its comment with their drawing positions, display labels and size; Clone
 * copies fields shallowly, so copies share the same Label objects.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace UltraWave_Suite.FFT
{
    class PointsAndComments: ICloneable
    {
        public Point PeakPoint;
        public Point CommentPoint;
        public Point PeakDrawPoint;
        public Point CommentDrawPoint;
        public Label CommentHolder;
        public Label PeakDotHolder;
        public String Comment;
        public int HolderHeight;
        public int HolderWidth;
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
