/*
 * Builds the sending side of a push connection. Depending on the subscription type, it arranges
 * for data read from an output port to be put into the receiving CDR endpoint, and it returns a
 * function that stops this. Flush sends synchronously inside the port's Notify event. New hands
 * each notification to a pool thread. Periodic polls on a pool thread at the configured rate and
 * ignores notifications. In every mode a failed Put is reported through NotifyError with the
 * connector ID instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace OpenRTM.Core
{
	/// <summary>
	/// PusherFactory
	/// Pusher生成のためのファクトリ類
	/// </summary>	
	public class PusherFactory
	{
        private static readonly ILogger _logger = LoggerFactory.GetSystemLogger();


        /// <summary>
        /// サブスクリプション型に応じた Pusher を生成する
        /// </summary>
        /// <param name="connectionId">コネクタID</param>
        /// <param name="subsType">サブスクリプション型</param>
        /// <param name="outport">データを読み出す出力ポート</param>
        /// <param name="inportcdr">データの送信先</param>
        /// <param name="properties">接続プロパティ</param>
        /// <returns>Pusher を停止する関数</returns>
        public static Function CreatePusher(string connectionId, string subsType,
                                                IOutPortNotifier outport,
                                                IInPortCdr inportcdr,
                                                Dictionary<string, object> properties)
        {

            // Push型/Flush型の Pusher
            if (subsType == DataPortConstants.FLUSH)
            {
                // Runs on whichever thread raises Notify, so the Put finishes before the notifying
                // call returns.
                Function notifier = () =>
                {
                    object data = new object();
                    // Nothing is sent when Read returns false; the placeholder object only fills
                    // the ref parameter.
                    if (outport.Read(ref data,false))
                    {
                        try
                        {
                            inportcdr.Put(data);
                        }
                        catch (Exception)
                        {
                            outport.NotifyError(connectionId);
                        }
                    }
                };

                outport.Notify += notifier;
                // Removes the same delegate instance, which is why notifier is held in a variable.
                return () => { outport.Notify -= notifier; };
            }

            // Push型/New型の Pusher
            if (subsType == DataPortConstants.NEW)
            {
                // Notify only signals this event, and the worker thread does the read and Put.
                // Signals that arrive before the worker wakes collapse into one, so only the
                // latest data is delivered. Stopping signals it once more so that the worker ends.
                AutoResetEvent are = new AutoResetEvent(false);
                // Shared by the worker and the stop function, which clears it.
                bool isRunning = true;

                ThreadPool.QueueUserWorkItem((state) =>
                {
                    while (isRunning)
                    {
                        are.WaitOne();
                        // The stop function's final Set wakes the worker. Without this check the
                        // worker would do one more read and Put after stopping.
                        if (!isRunning)
                        {
                            break;
                        }
                        object data = new object();
                        if (outport.Read(ref data,false))
                        {
                            try
                            {
                                inportcdr.Put(data);
                            }
                            catch (Exception)
                            {
                                outport.NotifyError(connectionId);
                            }
                        }
                    }
                });
                Function notifier = () =>
                {
                    are.Set();
                };

                outport.Notify += notifier;
                // The flag is cleared before Set, so the woken worker sees it and exits instead of
                // waiting forever.
                return () => { isRunning = false; outport.Notify -= notifier; are.Set(); };
            }

            // Push型/Periodic型の Pusher
            if (subsType == DataPortConstants.PERIODIC)
            {
                // Periodic mode needs a push rate property. If it is missing, that is logged and
                // the mode is rejected.
                if (!properties.ContainsKey("dataport.push_rate"))
                {
                    _logger.Warn("dataport.push_rateが指定されていません");
                    throw new NotSupportedException();
                }
                string push_rate = properties["dataport.push_rate"] as string;
                double rate = 0;
                // An empty or unparsable rate, or one below 0.000001, falls back to 1.0, which is
                // one send per second; "abc" and "0" both give 1.0.
                if (push_rate.Equals("") || !Double.TryParse(push_rate, out rate) || rate < 0.000001)
                {
                    rate = 1.0;
                }

                // One period is TicksPerSecond / rate ticks. For example, rate 10 gives
                // 1,000,000 ticks, which is 100 ms.
                TimeSpan waitTime = new TimeSpan((long)(TimeSpan.TicksPerSecond / rate));

                bool isRunning = true;
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    while (isRunning)
                    {
                        object data = new object();
                        if (outport.Read(ref data,false))
                        {
                            try
                            {
                                inportcdr.Put(data);
                            }
                            catch (Exception)
                            {
                                outport.NotifyError(connectionId);
                            }
                        }
                        // The sleep follows each send, so the real period is the wait time plus
                        // the time spent in Read and Put.
                        Thread.Sleep(waitTime);
                    }
                });

                // Stopping only clears the flag. The worker sees it at its next loop check, up to
                // one period later, and no handler needs removing because this mode never
                // subscribed to Notify.
                return () => { isRunning = false; };
            }

            throw new NotSupportedException();
        }

	}


}
