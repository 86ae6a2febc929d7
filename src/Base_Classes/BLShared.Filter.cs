using System;
using System.Collections.Generic;

namespace UltraWave_Suite.Base_Classes
{
    public static partial class BLShared
    {
        /// <summary>
        /// The words of a filter text (separated by spaces), each once.
        /// </summary>
        public static List<string> GetFilterKeywords(string FilterText)
        {
            List<string> words = new List<string>();
            foreach (string word in FilterText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                if (!words.Contains(word))
                    words.Add(word);
            return words;
        }
    }
}
