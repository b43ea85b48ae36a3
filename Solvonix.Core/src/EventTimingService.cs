/*
 * Keeps an in-memory list of named, running stopwatches, so StartTimingEvent must be called before
 * StopTimingEvent with the same name. The stop call logs the elapsed milliseconds and removes that
 * name from the list, and a stop with no matching start does nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class EventTimer
    {
        public string EventName { get; set; }
        public Stopwatch Stopwatch { get; set; }
    }

    public class EventTimingService : IEventTimingService
    {
        private List<EventTimer> _timers;
        private ILogger _logger;
        public EventTimingService(ILogger logger)
        {
            _timers = new List<EventTimer>();
            _logger = logger;

        }

        public void StartTimingEvent(string eventName)
        {
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            _timers.Add(new EventTimer { EventName = eventName, Stopwatch = stopwatch });
        }

        public void StopTimingEvent(string eventName)
        {
            try
            {
                // If a name was started more than once, this picks the earliest timer, and the
                // RemoveAll below also drops the later ones without logging them.
                var timer = _timers.FirstOrDefault(x => x.EventName == eventName);

                if (timer != null)
                {
                    timer.Stopwatch.Stop();
                    _logger.LogTimingEvent(eventName, timer.Stopwatch.ElapsedMilliseconds);
                    timer.Stopwatch = null;
                    _timers.RemoveAll(x => x.EventName == eventName);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

        }
    }
}
