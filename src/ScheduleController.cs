/*
 * Serves a scheduler page and JSON endpoints over the AppointmentData set of an injected
 * AppDbContext. Schedule passes three fixed categories and the appointment set to the view through
 * ViewBag. CrudData applies posted inserts, removals and updates, then returns the full set.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using EssentialJS2WebApplication8.Models;
using Microsoft.EntityFrameworkCore;
namespace EssentialJS2WebApplication8.Controllers
{
    public class ScheduleController : Controller
    {            private readonly AppDbContext context;

        public ScheduleController(AppDbContext context)
        {
            this.context = context;
        }
        public ActionResult Schedule()
        {
            // Each category has a name, an id and a hex color, and the list goes to the view as
            // ViewBag.calendar.
            List<object> category = new List<object>();
            category.Add(new
            {
                CategoryName = "Εμβολιασμός",CategoryId = 1,
                Color = "#ea7a57"
            });
            category.Add(new
            {
                CategoryName = "Αποπαρασιτισμός",CategoryId = 2,
                Color = "#df5286"
            });
            category.Add(new
            {
                CategoryName = "Παθολογικό",CategoryId = 3,
                Color = "#865fcf"
            });
            ViewBag.datasource = this.context.AppointmentData;
            ViewBag.calendar = category;
            return View();
        }
        [HttpPost]
        public JsonResult GetData()
        {
            return Json(context.AppointmentData);
        }
        [HttpPost]
        public IActionResult CrudData([FromBody]EditParams param)
        {
            // A batch can carry additions, deletions and changes at once. Each kind is handled in
            // turn, insert, remove and then update, and each is saved separately. A single insert
            // is wrapped in a list so that one loop serves both cases.
            if (param.action == "insert" || (param.action == "batch" && param.added.Count > 0))
            {
                foreach (var val in param.action == "insert" ? new List<AppointmentData> { param.value } : param.added)
                {
                    // Only these five fields are copied, so any other field of the posted value is
                    // dropped.
                    var item = new AppointmentData
                    {
                        StartTime = val.StartTime,
                        EndTime = val.EndTime,
                        CategoryColor = val.CategoryColor,
                        Subject = val.Subject,
                        CalendarId = val.CalendarId
                    };
                    context.AppointmentData.Add(item);
                }
                context.SaveChanges();
            }
            if (param.action == "remove" || ( param.action == "batch" && param.deleted.Count > 0))
            {
                if (param.action == "remove")
                {
                    // EF Core matches the posted object to a stored row by its key values.
                    context.AppointmentData.Remove(param.value);
                }
                else
                {
                    foreach (var data in param.deleted)
                    {
                        context.AppointmentData.Remove(data);
                    }
                }
                context.SaveChanges();
            }
            if (param.action == "update" || (param.action == "batch" && param.changed.Count > 0))
            {
                foreach (var val in param.action == "update" ? new List<AppointmentData> { param.value } : param.changed)
                    context.AppointmentData.Update(val);
                context.SaveChanges();
            }
            return Json(context.AppointmentData);
        }
    }
}
