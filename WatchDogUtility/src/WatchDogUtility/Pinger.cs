/*
 * Sends one asynchronous ping at a time and keeps the latest outcome, both as text and as a
 * round-trip number. StartPing starts the request, the completion handler updates both fields, and
 * GetAnswer and GetNumericAnswer only read them. Their values therefore lag until a reply arrives.
 */
using System;
using System.Net.NetworkInformation;

namespace WatchDogUtility
{
    public class Pinger
    {
        private Ping _pinger;
        private string _addr;
        private int _timeout;
        private string _answer = "wait";
        /// <summary>
        /// 5000 is the value reported whenever there is no successful reply.
        /// </summary>
        private int _numeric = 5000;

        public Pinger(string addr, int timeout)
        {
            this._addr = addr;
            this._timeout = timeout;
            this._pinger = new Ping();
            this._pinger.PingCompleted += new PingCompletedEventHandler(PingCompletedHandler);
        }

        public void StartPing()
        {
            try
            {
                // Ping throws if an earlier SendAsync is still running; the general catch then
                // reports ERR!.
                this._pinger.SendAsync(this._addr, this._timeout, null);
            }
            catch (ArgumentNullException){
                this._answer = "-";
            }
            catch (PingException){
                this._answer = "ERR!";
            }
            catch (Exception){
                this._answer = "ERR!";
            }
        }

        public string GetAnswer()
        {
            return this._answer;
        }

        public int GetNumericAnswer()
        {
            return this._numeric;
        }

        private void PingCompletedHandler(object sender, PingCompletedEventArgs e)
        {
            // Resetting first makes every non-success path leave 5000; a 23 ms reply gives "23 ms"
            // and 23.
            this._numeric = 5000;
            if (e.Reply == null)
            {
                this._answer = "ERR!";
                return;
            }
            if (e.Reply.Status == IPStatus.Success)
            {
                this._answer = e.Reply.RoundtripTime.ToString() + " ms";
                this._numeric = (int)e.Reply.RoundtripTime;
                return;
            }
            if (e.Reply.Status == IPStatus.TimedOut)
            {
                this._answer = "long";
                return;
            }
            this._answer = "ERR!";
        }

    }
}
