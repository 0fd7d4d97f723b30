/*
 * Contract for taking command-line arguments and reporting whether scanning is underway.
 */
namespace ClickScan
{
    public interface ICanAcceptArgs
    {
        
        bool IsScanning
        {
            get;
        }

        void HandleArgs(string[] args);
    }
}
