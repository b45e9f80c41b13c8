/*
 * One log entry, as AddLog creates it and the session keeps it.
 */
using System;

namespace Obsalin
{
    public class Log
    {
        public DateTime Date { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
    }
}
