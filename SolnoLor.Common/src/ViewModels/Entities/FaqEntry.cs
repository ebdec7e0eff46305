/*
 * Holds one FAQ item: question and answer text, a select callback and an integer code.
 */
using System;

namespace SolnoLor.Common.ViewModels.Entities
{
    public class FaqEntry
    {
        public string Question { get; set; }
        public string Answer { get; set; }
        public Action SelectAction { get; set; }
        public int Code { get; set; }
    }
}
