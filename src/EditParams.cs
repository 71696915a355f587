/*
 * Carries edit input as plain settable properties: a key and action string, lists of added,
 * changed and deleted AppointmentData records, and one single AppointmentData value.
 */
using EssentialJS2WebApplication8.Models;
using System.Collections.Generic;

namespace EssentialJS2WebApplication8.Controllers
{
    public class EditParams
    {
        public string key { get; set; }
        public string action { get; set; }
        public List<AppointmentData> added { get; set; }
        public List<AppointmentData> changed { get; set; }
        public List<AppointmentData> deleted { get; set; }
        public AppointmentData value { get; set; }
    }
}
