/*
 * Sets up the pull side of a data connection. A handler subscribed to the input port's Require
 * event fetches data from the output-side CDR endpoint and writes it into the input port. The
 * returned function unsubscribes that same handler instance.
 */
using System;
using System.Collections.Generic;

namespace OpenRTM.Core
{
    public class TractorFactory
    {
        private static readonly ILogger _logger = LoggerFactory.GetSystemLogger();

        /// <summary>
        /// 入力ポートの要求に応じて出力ポートからデータを取得する処理を登録する
        /// </summary>
        /// <param name="connectionId">コネクタID</param>
        /// <param name="type">型</param>
        /// <param name="inport">データを書き込む入力ポート</param>
        /// <param name="outportcdr">データの取得元</param>
        /// <param name="properties">接続プロパティ</param>
        /// <returns>登録を解除する関数</returns>
        public static Function CreateAction(string connectionId, string type,
                                                IInPortRequester inport,
                                                IOutPortCdr outportcdr,
                                                Dictionary<string, object> properties)
        {
            Function req = () =>
            {
                try
                {
                    object data;
                    // A null result means nothing is written. Any exception from Get or Write is
                    // reported through NotifyError with the connector ID and does not reach
                    // whoever raised Require.
                    outportcdr.Get(out data);
                    if (data != null)
                    {
                        inport.Write(data, false);
                    }
                }
                catch (Exception)
                {
                    inport.NotifyError(connectionId);
                }
            };
            // Data is fetched only when the input port raises Require, on that caller's thread.
            inport.Require += req;

            return () => { inport.Require -= req; };
        }

    }
}
