/*
 * Provider port; LocalProviderManager reads Service by that name through reflection.
 */
namespace OpenRTM.Core
{
    /// <summary>
    /// サービスを提供するポート
    /// </summary>
    public class Provider<T>
    {
        public Provider(T service)
        {
            Service = service;
        }

        public T Service { get; private set; }
    }
}
