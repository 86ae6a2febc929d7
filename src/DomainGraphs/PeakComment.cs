/*
 * Carries one peak annotation as plain data: the wave it belongs to, the peak's X and Y position,
 * the separate position of its comment text, and an FFT function code. Every value field is
 * nullable, so missing values stay null rather than zero, and the properties only pass values
 * through.
 */
using System;

namespace UltraWave_Suite.DomainGraphs
{
    public class PeakComment
    {
        #region Nullable members.

        /// <summary>
        /// _SpecialFFTFunction is a plain int rather than an enum, so any integer can be stored,
        /// including one no enum member matches.
        /// </summary>
        private int? _PeakCommentID, _WaveID, _SpecialFFTFunction;
        private double? _PeakXCordinate, _PeakYCordinate, _CommentXCordinate, _CommentYCordinate;
        /// <summary>
        /// This field has no initializer, so it starts as null.
        /// </summary>
        private string _CommentText;

        #endregion
        #region Properties.

        public int? PeakCommentID
        {
            get { return _PeakCommentID; }
            set { _PeakCommentID = value; }
        }

        public int? WaveID
        {
            get { return _WaveID; }
            set { _WaveID = value; }
        }

        public double? PeakXCordinate
        {
            get { return _PeakXCordinate; }
            set { _PeakXCordinate = value; }
        }

        public double? PeakYCordinate
        {
            get { return _PeakYCordinate; }
            set { _PeakYCordinate = value; }
        }

        public double? CommentXCordinate
        {
            get { return _CommentXCordinate; }
            set { _CommentXCordinate = value; }
        }

        public double? CommentYCordinate
        {
            get { return _CommentYCordinate; }
            set { _CommentYCordinate = value; }
        }

        public string CommentText
        {
            get { return _CommentText; }
            set { _CommentText = value; }
        }

        public int? SpecialFFTFunction
        {
            get { return _SpecialFFTFunction; }
            set { _SpecialFFTFunction = value; }
        }

        #endregion
    }
}
