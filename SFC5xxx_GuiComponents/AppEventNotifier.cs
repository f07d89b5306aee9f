/*
 * Lets one part of the GUI raise application and data-capture events that other parts subscribe
 * to. Each Send method invokes its event only when it has subscribers, running them synchronously
 * on the caller's thread with its arguments passed on unchanged; with none it does nothing. Device
 * events carry an AppEventType reason, and capture runs flow as run/stop requests followed by
 * started, progress and stopped notices.
 */
using System;

namespace SFC5xxx_GuiComponents
{
    public class AppEventNotifier
    {
        /// <summary>
        /// Passed to AppEvent subscribers so one handler can tell connect, imminent disconnect and
        /// settings changes apart.
        /// </summary>
        public enum AppEventType
        {
            DeviceConnected,
            DeviceWillDisconnect,
            DeviceSettingsChanged,
        }

        public delegate void ApplicationEventHandler(AppEventType aReasonForCall);
        public delegate void DataCapturingRunRequestEventHandler(object sender, DataCapturingRunEventArgs e);
        public delegate void DataCapturingStopedEventHandler();
        public delegate void DataCapturingStartedEventHandler();
        public delegate void DataCapturingSingleShotProgressEventHandler(float seconds);


        public event ApplicationEventHandler AppEvent;
        public event DataCapturingRunRequestEventHandler DataCapturingRunRequest;
        public event EventHandler DataCapturingStopRequest;
        public event DataCapturingStartedEventHandler DataCapturingStarted;
        public event DataCapturingSingleShotProgressEventHandler DataCapturingSingleShotProgress;
        public event DataCapturingStopedEventHandler DataCapturingStoped;


        public void SendEvent(AppEventType aEventReason)
        {
            // An event with no subscribers is null, and invoking it would throw
            // NullReferenceException.
            if (this.AppEvent != null)
            {
                this.AppEvent(aEventReason);
            }
        }

        /// <summary>
        /// Sender and args are forwarded as given, so subscribers see the original sender rather
        /// than this notifier.
        /// </summary>
        public void SendEventDataCapturingRunRequest(object sender, DataCapturingRunEventArgs e)
        {
            if (this.DataCapturingRunRequest != null)
            {
                this.DataCapturingRunRequest(sender, e);
            }
        }
        
        public void SendEventDataCapturingStopRequest(object sender, EventArgs e)
        {
            if (this.DataCapturingStopRequest != null)
            {
                this.DataCapturingStopRequest(sender, e);
            }
        }

        public void SendEventDataCapturingStarted()
        {
            if (this.DataCapturingStarted != null)
            {
                this.DataCapturingStarted();
            }
        }

        /// <summary>
        /// Seconds are passed through without any range check.
        /// </summary>
        public void SendEventDataCapturingSingleShotProgress(float seconds)
        {
            if (this.DataCapturingSingleShotProgress != null)
            {
                this.DataCapturingSingleShotProgress(seconds);
            }
        }

        public void SendEventDataCapturingStoped()
        {
            if (this.DataCapturingStoped != null)
            {
                this.DataCapturingStoped();
            }
        }
    }
}
