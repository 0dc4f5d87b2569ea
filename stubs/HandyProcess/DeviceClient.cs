// Stand-in for the maker's device library: what the reader and PLC clients share (link, job state, messages).
using System;

namespace HandyProcess
{
    /// <summary>
    /// A device client over TCP or serial: opens and closes the link, runs or stops the job, and reports
    /// through <see cref="OnMessagedEvent"/>. Subclasses turn the received bytes into their events.
    /// </summary>
    public abstract class DeviceClient
    {
        private volatile bool running;

        protected DeviceClient(string deviceName, bool autoReconnect)
        {
            Links = new LinkManager(deviceName, autoReconnect, CreateReceiver, RaiseMessage);
        }

        public event EventHandler<ErrorMessagedEventArgs> OnMessagedEvent;

        public bool Connected
        {
            get { return Links.Connected; }
        }

        internal LinkManager Links { get; }

        /// <summary>True between StartJob and StopJob: only then are received data raised.</summary>
        protected bool Running
        {
            get { return running; }
        }

        /// <summary>Connects over TCP (timeout ~2 s). False on failure.</summary>
        public bool OpenConnect(string ip, int port)
        {
            return Links.Open(() => DeviceLink.OpenTcp(ip, port), ip + ":" + port);
        }

        /// <summary>Opens the serial port. False on failure.</summary>
        public bool OpenConnect(string comPort, int baudRate, int dataBits)
        {
            return Links.Open(() => DeviceLink.OpenSerial(comPort, baudRate, dataBits), comPort + "," + baudRate + "," + dataBits);
        }

        public void StartJob()
        {
            running = true;
        }

        public void StopJob()
        {
            running = false;
        }

        public void CloseConnect()
        {
            Links.Close();
        }

        /// <summary>A fresh receiver for each opened link, called on its reading thread with each chunk.</summary>
        protected abstract Action<byte[], int> CreateReceiver();

        protected void RaiseMessage(string message, Exception exception)
        {
            var handler = OnMessagedEvent;
            if (handler == null)
            {
                return;
            }
            try
            {
                handler(this, new ErrorMessagedEventArgs(message, exception));
            }
            catch
            {
                // A failing message handler must not end the reading thread or reach a caller.
            }
        }
    }
}
