namespace OpenRTM.Core
{
    /// <summary>
    /// 出力ポート
    /// </summary>
    public class OutPort<T> : IOutPortNotifier
    {
        private readonly ILogger _logger = LoggerFactory.GetSystemLogger();
        private object _data;
        private bool _isWritten;

        public event Function Notify;

        /// <summary>
        /// Keeps data as the latest value and notifies the connectors.
        /// </summary>
        public void Write(T data)
        {
            _data = data;
            _isWritten = true;
            Notify?.Invoke();
        }

        /// <summary>
        /// Every connector reads the same latest value; false before any write.
        /// </summary>
        public bool Read(ref object data, bool option)
        {
            if (!_isWritten)
            {
                return false;
            }
            data = _data;
            return true;
        }

        public void NotifyError(string connectorId)
        {
            _logger.Warn("コネクタ " + connectorId + " でデータの送信に失敗しました");
        }
    }
}
