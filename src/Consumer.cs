namespace OpenRTM.Core
{
    /// <summary>
    /// サービスを利用するポート (未接続の間 Service は null)
    /// </summary>
    public class Consumer<T>
    {
        public T Service { get; set; }
    }
}
