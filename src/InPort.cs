namespace OpenRTM.Core
{
    /// <summary>
    /// 入力ポート
    /// </summary>
    public class InPort<T> : IInPortRequester
    {
        private readonly ILogger _logger = LoggerFactory.GetSystemLogger();
        private T _data;

        public event Function Require;

        public bool IsNew { get; private set; }

        public void Write(object data, bool option)
        {
            _data = (T)data;
            IsNew = true;
        }

        /// <summary>
        /// Pull connections fetch their data on Require; the latest value is returned.
        /// </summary>
        public T Read()
        {
            Require?.Invoke();
            IsNew = false;
            return _data;
        }

        public void NotifyError(string connectorId)
        {
            _logger.Warn("コネクタ " + connectorId + " でデータの取得に失敗しました");
        }
    }
}
