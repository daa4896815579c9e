/*
 * Keeps the commands waiting for the serial link in three lists and hands them out one at a time:
 * progress-tracked commands first, then High, then Low, each in insertion order.
 * Class_CommunicationUnit's tick drains it through GetNextCommand. Reset, also called when the
 * port closes, marks every pending command as completed and drops it.
 */
using System;
using System.Collections.Generic;

namespace QuaveZa
{
    public static class CommunicationQueue
    {
        private static List<Class_abstract_OneCommunicationUnit_ResHeaderFooter> Low = new List<Class_abstract_OneCommunicationUnit_ResHeaderFooter>();
        private static List<Class_abstract_OneCommunicationUnit_ResHeaderFooter> High = new List<Class_abstract_OneCommunicationUnit_ResHeaderFooter>();

        private static List<Class_abstract_OneCommunicationUnit_ResHeaderFooter> Progress = new List<Class_abstract_OneCommunicationUnit_ResHeaderFooter>();

        private static int ProgressTotalCount = 0;

        public static Class_abstract_OneCommunicationUnit_ResHeaderFooter GetNextCommand()
        {
            Class_abstract_OneCommunicationUnit_ResHeaderFooter ret = null;
            try
            {
                // When the port is closed, waiting commands are released through Reset instead of
                // staying pending.
                if (Class_CommunicationUnit.PortIsOpen == false) { Reset(); return null; }
                if (Progress.Count > 0)
                {
                    ret = Progress[0];
                    Progress.Remove(ret);
                    Form_Progress.SetProgress(ProgressRate);
                    return ret;
                }
                if (High.Count > 0)
                {
                    ret = High[0];
                    High.Remove(ret);
                    return ret;
                }
                if (Low.Count > 0)
                {
                    ret = Low[0];
                    Low.Remove(ret);
                    return ret;
                }
            }
            catch
            {

            }
            return null;
        }

        private static int ProgressRate 
        { 
            get 
            {
                if (ProgressTotalCount <= 0) { return -1; }
                // Example: with 4 progress commands, after the first is taken 3 remain, giving (1
                // - 3/4) * 100 = 25; returns -1 before any progress batch has been added.
                return Convert.ToInt32((1M - ((decimal)Progress.Count / ProgressTotalCount)) * 100M); }
            }

        public static int Count { get { return Low.Count + High.Count + Progress.Count; } }

        public static void Reset()
        {
            try
            {
                // Setting CompletedFlag raises each command's Completed event without running
                // Execution, so ReceivedDataType keeps its previous value.
                for (int i = 0; i < Progress.Count; i++) { Progress[i].CompletedFlag = true; }
                for (int i = 0; i < High.Count; i++) { High[i].CompletedFlag = true; }
                for (int i = 0; i < Low.Count; i++) { Low[i].CompletedFlag = true; }
            }
            catch (Exception)
            {

            }
            Low = new List<Class_abstract_OneCommunicationUnit_ResHeaderFooter>();
            High = new List<Class_abstract_OneCommunicationUnit_ResHeaderFooter>();
            Progress = new List<Class_abstract_OneCommunicationUnit_ResHeaderFooter>();
        }


        public static void AddQueue(List<Class_abstract_OneCommunicationUnit_ResHeaderFooter> add_data, Enum_Priority priority)
        {
            foreach (Class_abstract_OneCommunicationUnit_ResHeaderFooter comm_param in add_data)
            { 
                if (priority == Enum_Priority.High) { High.Add(comm_param); }
                else { Low.Add(comm_param); }
            }
        }


        public static void AddQueueWithProgress(List<Class_abstract_OneCommunicationUnit_ResHeaderFooter> add_data, string ProgressTitle)
        {
            // The total is replaced, not added to, so the rate counts only this batch.
            ProgressTotalCount = add_data.Count;
            Form_Progress.ShowProgress(ProgressTitle);
            foreach (Class_abstract_OneCommunicationUnit_ResHeaderFooter comm_param in add_data) { Progress.Add(comm_param); }
        }
    }

}
