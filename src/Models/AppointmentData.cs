/*
 * Describes one stored appointment row.
 */
using System;

namespace EssentialJS2WebApplication8.Models
{
    public class AppointmentData
    {
        /// <summary>
        /// This is the key by convention; appointments posted with Id 0 come back numbered 1, 2, 3
        /// in posting order.
        /// </summary>
        public int Id { get; set; }
        public string Subject { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string CategoryColor { get; set; }
        public int CalendarId { get; set; }
    }
}
