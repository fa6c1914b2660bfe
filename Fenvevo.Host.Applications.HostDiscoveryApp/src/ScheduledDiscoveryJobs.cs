/*
 * Keeps a list of discovery settings that have a schedule, stores it as XML in the workspace
 * directory, and registers each entry as a cron job of type DiscoveryJob, with the entry passed in
 * the job data under "discovery-param". Loading replaces the list and schedules every loaded
 * entry. Adding, deleting and rescheduling each talk to the scheduler manager, but only deleting
 * writes the file, so callers must call SaveScheduledDiscoveries to persist additions or changed
 * schedules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using Fenvevo.Core.Services.Configuration;
using Fenvevo.Core.Services.Scheduler;
using Fenvevo.Host.Services.HostDiscovery;

using log4net;

namespace Fenvevo.Host.Applications.HostDiscoveryApp
{
    public class ScheduledDiscoveryJobs
    {
        const string HOST_AUTO_DISCOVERY_FILE_NAME = "host-auto-discovery.xml";
        List<DiscoveryParam> scheduledDiscoveries = new List<DiscoveryParam>();
        log4net.ILog logger = LogManager.GetLogger("fenvevo.log");

        public List<DiscoveryParam> ScheduledDiscoveryList
        {
            get { return scheduledDiscoveries; }
        }

        /// <summary>
        /// The job is removed from the scheduler before the list entry, so if DeleteJob throws, the
        /// list and file stay as they were. A bad index is also caught and only logged.
        /// </summary>
        public void DeleteScheduledDiscovery(int index)
        {
            try
            {
                SchedulerManager ms = SchedulerManagerFactory.GetSchedulerManager();
                ms.DeleteJob(scheduledDiscoveries[index].JobId);
                scheduledDiscoveries.RemoveAt(index);
                SaveScheduledDiscoveries();
            }
            catch(Exception e)
            {
                logger.Warn("Host ScheduledDiscoveryJob failed to delete scheduled job...", e);
            }
        }

        public void SaveScheduledDiscoveries()
        {
            // DiscoveryParam and List<string> are passed as extra known types so the serializer
            // can handle those types inside the list.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<DiscoveryParam>), new Type[] { typeof(DiscoveryParam), typeof(List<string>) });
            string filename = Configuration.WorkspaceDirectory + "\\" + HOST_AUTO_DISCOVERY_FILE_NAME;
            // FileMode.Create overwrites any existing file, so the file always holds exactly the
            // current list.
            using (Stream stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                xmlSerializer.Serialize(stream, scheduledDiscoveries);
            }
        }

        public void LoadScheduledDiscoveries()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<DiscoveryParam>), new Type[] { typeof(DiscoveryParam), typeof(List<string>) });
            string filename = Configuration.WorkspaceDirectory + "\\" + HOST_AUTO_DISCOVERY_FILE_NAME;
            // With no file, the current list is left unchanged and nothing is scheduled.
            if (!File.Exists(filename)) return;
            using (Stream stream = File.OpenRead(filename))
            {
                scheduledDiscoveries = (List<DiscoveryParam>)xmlSerializer.Deserialize(stream);
                foreach (DiscoveryParam param in scheduledDiscoveries)
                {
                    ScheduleJob(param);
                }
            }
        }

        /// <summary>
        /// The entry is only added in memory and scheduled here; it is not written to disk.
        /// </summary>
        public void AddScheduledJob(DiscoveryParam param)
        {
            if(param == null || param.Schedule == null) return;
            scheduledDiscoveries.Add(param);
            ScheduleJob(param);
        }

        void ScheduleJob(DiscoveryParam param)
        {
            if(param == null || param.Schedule == null) return;

            Hashtable hash = new Hashtable();
            hash.Add("discovery-param", param);
            // This is built outside the try block, so an invalid cron expression throws to the
            // caller instead of being logged.
            CronSchedule schedule = new CronSchedule(param.Schedule);

            try
            {
                // An id is set only once, from the current tick count. Once saved, it is reloaded
                // with the entry, so later deletes and reschedules target the same job.
                if (param.JobId == null)
                    param.JobId = "HostAutoDiscovery : " + DateTime.Now.Ticks;
                SchedulerManager ms = SchedulerManagerFactory.GetSchedulerManager();
                ms.ScheduleCronJob(param.JobId, typeof(DiscoveryJob), hash, schedule);
            }
            catch (Exception e)
            {
                logger.Warn("Host ScheduledDiscoveryJob failed to schedule job...", e);
            }
        }

        public void ReScheduleJob(DiscoveryParam param)
        {
            if(param == null || param.Schedule == null) return;

            Hashtable hash = new Hashtable();
            hash.Add("discovery-param", param);
            CronSchedule schedule = new CronSchedule(param.Schedule);

            try
            {
                SchedulerManager ms = SchedulerManagerFactory.GetSchedulerManager();
                // A failed delete is only logged. The job is still scheduled again under the same
                // id below.
                ms.DeleteJob(param.JobId);
            }
            catch (Exception e)
            {
                logger.Warn("ScheduledDiscoveryJobs.ReScheduleJob() Host ScheduledDiscoveryJob failed to stop job...", e);
            }

            try
            {
                if (param.JobId == null)
                    param.JobId = "HostAutoDiscovery : " + DateTime.Now.Ticks;
                SchedulerManager ms = SchedulerManagerFactory.GetSchedulerManager();
                ms.ScheduleCronJob(param.JobId, typeof(DiscoveryJob), hash, schedule);
            }
            catch (Exception e)
            {
                logger.Warn("ScheduledDiscoveryJobs.ReScheduleJob() Host ScheduledDiscoveryJob failed to schedule job...", e);
            }
        }
    }
}
