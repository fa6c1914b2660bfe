// Stand-in for the workbench's scheduler service (Fenvevo.Core.Services.Scheduler): the plug-ins' jobs run
// on one Quartz 3 scheduler (in memory, job group "default"), started on first use.
using System;
using System.Collections;
using System.Collections.Generic;
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Matchers;

namespace Fenvevo.Core.Services.Scheduler
{
    public static class SchedulerManagerFactory
    {
        private static readonly SchedulerManager manager = new SchedulerManager();

        public static SchedulerManager GetSchedulerManager()
        {
            return manager;
        }
    }

    public class SchedulerManager
    {
        /// <summary>Group of every job the plug-ins schedule.</summary>
        public const string DefaultGroup = "default";

        private readonly object syncRoot = new object();
        private IScheduler scheduler;

        /// <summary>The running scheduler; created and started on the first call.</summary>
        public IScheduler GetDefaultScheduler()
        {
            lock (syncRoot)
            {
                if (scheduler == null)
                {
                    scheduler = new StdSchedulerFactory().GetScheduler().GetAwaiter().GetResult();
                    scheduler.Start().GetAwaiter().GetResult();
                }
                return scheduler;
            }
        }

        /// <summary>Adds a job that fires on the cron schedule; a job of that name throws ObjectAlreadyExistsException.</summary>
        public void ScheduleCronJob(string jobName, Type jobType, Hashtable jobData, CronSchedule schedule)
        {
            ITrigger trigger = TriggerBuilder.Create()
                .WithIdentity(jobName, DefaultGroup)
                .WithCronSchedule(schedule.ToString())
                .Build();
            GetDefaultScheduler().ScheduleJob(CreateJob(jobName, jobType, jobData), trigger).GetAwaiter().GetResult();
        }

        /// <summary>Adds a job that fires once, now.</summary>
        public void ScheduleImmediateJob(string jobName, Type jobType, Hashtable jobData)
        {
            ITrigger trigger = TriggerBuilder.Create()
                .WithIdentity(jobName, DefaultGroup)
                .StartNow()
                .Build();
            GetDefaultScheduler().ScheduleJob(CreateJob(jobName, jobType, jobData), trigger).GetAwaiter().GetResult();
        }

        public bool DeleteJob(string jobName)
        {
            return GetDefaultScheduler().DeleteJob(new JobKey(jobName, DefaultGroup)).GetAwaiter().GetResult();
        }

        private static IJobDetail CreateJob(string jobName, Type jobType, Hashtable jobData)
        {
            JobDataMap map = new JobDataMap();
            if (jobData != null)
            {
                foreach (DictionaryEntry entry in jobData)
                {
                    map.Put((string)entry.Key, entry.Value);
                }
            }
            return JobBuilder.Create(jobType).WithIdentity(jobName, DefaultGroup).UsingJobData(map).Build();
        }
    }

    public static class SchedulerManagerUtility
    {
        /// <summary>Names of the jobs of a group.</summary>
        public static List<string> GetJobNames(string group)
        {
            List<string> names = new List<string>();
            IScheduler scheduler = SchedulerManagerFactory.GetSchedulerManager().GetDefaultScheduler();
            foreach (JobKey key in scheduler.GetJobKeys(GroupMatcher<JobKey>.GroupEquals(group)).GetAwaiter().GetResult())
            {
                names.Add(key.Name);
            }
            return names;
        }

        /// <summary>The job names that contain one of the ids.</summary>
        public static List<string> GetJobNamesFor(List<string> jobNames, IEnumerable<string> ids)
        {
            List<string> result = new List<string>();
            foreach (string jobName in jobNames)
            {
                foreach (string id in ids)
                {
                    if (jobName.Contains(id))
                    {
                        result.Add(jobName);
                        break;
                    }
                }
            }
            return result;
        }
    }
}
