/*
 * Drives the Scheduler with a stub job and checks run counts over real time, then tests the
 * fixed-time collection and the time table on their own. The constructor saves the program-wide
 * scheduler settings and installs an empty table; Dispose stops the scheduler and puts them back.
 * Tests set the schedule type before Start and compare the Job's Runs counter after RunsAfter
 * sleeps past one or more ticks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using JallaVo.Logic;
using JallaVo.Logic.Scheduling;
using MileNex.Serialization;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Scheduler's decisions on its 1-second timer, with a job that counts its runs, and the
    /// time table rules. The program's schedule settings it changes are put back.
    /// </summary>
    public class SchedulingTests : IDisposable
    {
        /// <summary>
        /// Fields are volatile because the scheduler's timer thread reads them while the test
        /// thread sets them; Runs is raised with Interlocked for the same reason.
        /// </summary>
        private class Job : ISchedulable
        {
            public volatile bool Busy, Can;
            public int Runs;
            public bool IsBusy { get { return Busy; } }
            public long AutoInterval { get { return TimeSpan.TicksPerSecond; } }
            public bool CanPerformAction() { return Can; }
            public void PerformAction() { Interlocked.Increment(ref Runs); }
            public void CancelAction() { }
        }

        private readonly SchedulerCfg _Cfg;
        private readonly ScheduleType _OldType;
        private readonly TimeSpan _OldPeriod;
        private readonly TimeTable _OldTable;
        private readonly Job _Job = new Job();
        private readonly Scheduler _Scheduler;

        public SchedulingTests()
        {
            GlobalVariables.Init();
            _Cfg = ProgramSettings.Instance.SchedulerCfg;
            _OldType = _Cfg.ScheduleType;
            _OldPeriod = _Cfg.Period;
            _OldTable = _Cfg.TimeTable;
            _Cfg.TimeTable = new TimeTable();
            _Scheduler = new Scheduler { Schedulable = _Job };
        }

        public void Dispose()
        {
            // The timer is stopped before the settings go back, so no tick runs this test's job on
            // the restored settings.
            _Scheduler.Stop();
            _Cfg.ScheduleType = _OldType;
            _Cfg.Period = _OldPeriod;
            _Cfg.TimeTable = _OldTable;
        }

        /// <summary>
        /// Waits at least one timer tick and gives the runs counted so far.
        /// </summary>
        private int RunsAfter(int ms = 1600)
        {
            Thread.Sleep(ms);
            return _Job.Runs;
        }

        private static FixedTime T(double hours, double duration = 0)
        {
            // Hours may be fractional: T(8.5) starts at 08:30 with no duration, and T(8, 1) runs
            // from 08:00 to 09:00.
            return new FixedTime { StartTime = TimeSpan.FromHours(hours), Duration = TimeSpan.FromHours(duration) };
        }

        [Fact]
        public void AutomaticRunsOnlyWhenFilesWaitAndNotBusyWhileStarted()
        {
            _Cfg.ScheduleType = ScheduleType.Automatic;
            _Scheduler.Start();
            // Can is still false, so nothing runs; next Can and Busy are both true, and a busy job
            // is skipped as well.
            Assert.Equal(0, RunsAfter());
            _Job.Can = _Job.Busy = true;
            Assert.Equal(0, RunsAfter());
            _Job.Busy = false;
            Assert.True(RunsAfter(2600) >= 2);
            _Scheduler.Stop();
            // The short wait lets a tick already in progress finish; after that the count must not
            // move.
            int runs = RunsAfter(200);
            Assert.Equal(runs, RunsAfter());
        }

        [Fact]
        public void ManualRunsNothing()
        {
            _Cfg.ScheduleType = ScheduleType.Manual;
            _Job.Can = true;
            _Scheduler.Start();
            Assert.Equal(0, RunsAfter(2600));
            Assert.True(_Scheduler.IsRunning);
        }

        [Fact]
        public void PeriodicRunsAtStartThenWaitsThePeriod()
        {
            _Cfg.ScheduleType = ScheduleType.Periodic;
            _Cfg.Period = TimeSpan.FromMinutes(1);
            _Scheduler.Start();
            // Can stays false here, yet one run comes at start; the one-minute period then keeps
            // the count at one.
            Assert.Equal(1, RunsAfter());
            Assert.Equal(1, RunsAfter(2600));
        }

        [Fact]
        public void FixedTimeRunsOnceAtItsTimeAndChecksThroughADuration()
        {
            _Cfg.ScheduleType = ScheduleType.FixedTime;
            _Job.Can = true;
            _Scheduler.Start();
            Assert.False(_Scheduler.FixedExecutionTime.IsValid());
            Assert.Equal(0, RunsAfter());

            DateTime at = DateTime.Now.AddSeconds(2);
            // A time added after Start is picked up: the next execution becomes exactly that
            // moment.
            _Cfg.TimeTable[at.DayOfWeek].Add(new FixedTime { StartTime = at.TimeOfDay });
            Assert.Equal<DateTime?>(at, _Scheduler.FixedExecutionTime.Start);
            Assert.Equal(0, RunsAfter(1000));
            // No run before the time, one just after it and none again; the next start moves a
            // week on.
            Assert.Equal(1, RunsAfter(3000));
            Assert.Equal(1, RunsAfter());
            Assert.Equal<DateTime?>(at.AddDays(7), _Scheduler.FixedExecutionTime.Start);

            // A time that began a minute ago and lasts two checks like Automatic.
            _Cfg.TimeTable[at.DayOfWeek].Clear();
            DateTime began = DateTime.Now.AddMinutes(-1);
            _Cfg.TimeTable[began.DayOfWeek].Add(new FixedTime { StartTime = began.TimeOfDay, Duration = TimeSpan.FromMinutes(2) });
            _Job.Can = false;
            // Inside the two-minute window the job runs only when it can, as under Automatic.
            Assert.Equal(1, RunsAfter());
            _Job.Can = true;
            Assert.True(RunsAfter(2600) >= 3);
        }

        [Fact]
        public void FixedTimesStaySortedAndRefuseOverlaps()
        {
            var day = new FixedTimeCollection();
            var events = new List<ListChangedType>();
            day.ListChanged += (s, e) => events.Add(e.ListChangedType);
            Assert.True(day.Add(T(12)));
            Assert.True(day.Add(T(8, 1)));
            // 08:30 falls inside 08:00–09:00 and a second 12:00 repeats a start, so both adds are
            // refused and raise no event.
            Assert.False(day.Add(T(8.5)));
            Assert.False(day.Add(T(12)));
            Assert.True(day.Add(T(10)));
            Assert.Equal(new[] { 8.0, 10, 12 }, new[] { day[0], day[1], day[2] }.Select(x => x.StartTime.TotalHours));

            FixedTime eight = day[0];
            var other = new FixedTimeCollection();
            Assert.False(other.Add(eight));
            // Changing the start re-sorts the item within its own collection, which is reported as
            // a move; until Remove detaches it, another collection refuses it.
            eight.StartTime = TimeSpan.FromHours(13);
            Assert.Same(eight, day[2]);
            eight.Remove();
            Assert.Equal(2, day.Count);
            Assert.True(other.Add(eight));
            // Three accepted adds, the move and the removal are the only events; the add to the
            // other collection is not on this list.
            Assert.Equal("ItemAdded ItemAdded ItemAdded ItemMoved ItemDeleted", string.Join(" ", events));
        }

        [Fact]
        public void NextFixedTimeAcrossDaysAfterSaving()
        {
            var cfg = new SchedulerCfg { ScheduleType = ScheduleType.FixedTime };
            cfg.TimeTable[DayOfWeek.Monday].Add(T(8));
            cfg.TimeTable[DayOfWeek.Saturday].Add(T(23, 2));
            var copy = (SchedulerCfg)SerializationHelpers.DeepCopyObject(cfg, true);
            Assert.Equal(ScheduleType.FixedTime, copy.ScheduleType);
            TimeTable tt = copy.TimeTable;

            // 2024-01-05 is a Friday.
            Assert.Equal<DateTime?>(new DateTime(2024, 1, 6, 23, 0, 0), tt.GetNextExecution(new DateTime(2024, 1, 5, 10, 0, 0)).Start);
            // Early Sunday the Saturday 23:00 slot is still within its two hours, so it is
            // returned with its start the night before and its end at 01:00.
            ExecutionTime going = tt.GetNextExecution(new DateTime(2024, 1, 7, 0, 30, 0));
            Assert.Equal<DateTime?>(new DateTime(2024, 1, 6, 23, 0, 0), going.Start);
            Assert.Equal<DateTime?>(new DateTime(2024, 1, 7, 1, 0, 0), going.End);
            // At 01:00 that slot has ended, so the next one is Monday 08:00.
            Assert.Equal<DateTime?>(new DateTime(2024, 1, 8, 8, 0, 0), tt.GetNextExecution(new DateTime(2024, 1, 7, 1, 0, 0)).Start);
            // A zero-length slot starting exactly at the given time is not returned; the next is
            // the following Saturday at 23:00.
            Assert.Equal<DateTime?>(new DateTime(2024, 1, 13, 23, 0, 0), tt.GetNextExecution(new DateTime(2024, 1, 8, 8, 0, 0)).Start);
            Assert.False(new TimeTable().GetNextExecution(DateTime.Now).IsValid());
        }
    }
}
