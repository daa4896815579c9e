/*
 * Groups exchange units into one set that raises ComminicationCompleted once all of its units have
 * completed, passing itself as the event data through the implicit conversion to
 * ComminicationCompletedEventArgs.
 */
using System;
using System.Collections.Generic;

namespace QuaveZa
{
    public class ComminicationCompletedEventArgs : EventArgs
    {
        public Class_AllCommunicationParameter AllCommunicationParameter = new Class_AllCommunicationParameter();

        public static implicit operator ComminicationCompletedEventArgs(Class_AllCommunicationParameter comm_para_) { return new ComminicationCompletedEventArgs() { AllCommunicationParameter = comm_para_ }; }
        public static new ComminicationCompletedEventArgs Empty { get { return new ComminicationCompletedEventArgs(); } }
    }


    public class Class_AllCommunicationParameter : List<Class_abstract_OneCommunicationUnit_ResHeaderFooter>
    {
        public event ComminicationCompletedEventHandler ComminicationCompleted;


        public Class_AllCommunicationParameter() { }
        /// <summary>
        /// Each Add overload and + operator ends in BaseAdd, which skips null and subscribes to the
        /// unit's Completed event before storing the unit.
        /// </summary>
        public void Add(Class_abstract_OneCommunicationUnit_ResHeaderFooter add_data) { this.BaseAdd(add_data); }
        public void Add(Class_AllCommunicationParameter add_data)
        {
            if (add_data == null) { return; }
            foreach (Class_abstract_OneCommunicationUnit_ResHeaderFooter ccp_ in add_data) { this.BaseAdd(ccp_); }
        }
        private void BaseAdd(Class_abstract_OneCommunicationUnit_ResHeaderFooter add_data)
        {
            if (add_data == null) { return; }
            add_data.Completed += new EventHandler(add_data_Completed);
            base.Add(add_data);
        }
        /// <summary>
        /// Runs after each unit completes, but raises the set's event only when every unit has
        /// CompletedFlag set; if a flag is cleared and set again, the event can fire again.
        /// </summary>
        private void add_data_Completed(object sender, EventArgs e)
        {
            if (!CompletedFlag) { return; }
            if (this.ComminicationCompleted == null) { return; }
            this.ComminicationCompleted(this, this);
        }


        /// <summary>
        /// Both operators change and return the left set, like Add.
        /// </summary>
        public static Class_AllCommunicationParameter operator +(Class_AllCommunicationParameter acp, Class_abstract_OneCommunicationUnit_ResHeaderFooter ocp) { acp.Add(ocp); return acp; }
        public static Class_AllCommunicationParameter operator +(Class_AllCommunicationParameter acp1, Class_AllCommunicationParameter acp2) { acp1.Add(acp2); return acp1; }

        public static implicit operator Class_AllCommunicationParameter(Class_abstract_OneCommunicationUnit_ResHeaderFooter ocp) { return new Class_AllCommunicationParameter() + ocp; }

        /// <summary>
        /// An empty set counts as completed normally, and CompletedFlag is also true for an empty
        /// set.
        /// </summary>
        public bool CompletedNormally
        {
            get
            {
                foreach (Class_abstract_OneCommunicationUnit_ResHeaderFooter ccp in this)
                {
                    if (ccp.ReceivedDataType != ENUM_ReceivedDataType.Normal) { return false; }
                }
                return true;
            }
        }

        public bool CompletedFlag { get { foreach (Class_abstract_OneCommunicationUnit_ResHeaderFooter ccp in this) { if (!ccp.CompletedFlag) { return false; } } return true; } }
    }
}
