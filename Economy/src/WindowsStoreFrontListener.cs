namespace Economy
{
    /// <summary>
    /// This class is for internal use only.
    /// Do not use this class.
    /// <remarks>This interface contains all the callbacks that are sent to storeFrontListener client.</remarks>
    /// </summary>
    public interface WindowsStoreFrontListener
    {
        void OnPurchaseInitiated(string json);
        void OnPurchaseSuccess(string json);
        void OnPurchaseCancelled(string json);
        void OnItemInfoFetchCompleted(string json);
        void OnPurchaseError(string json);
        void OnPurchaseRestoreInitiated(string json);
        void OnPurchaseRestoreCompleted(string json);
        void OnPurchaseRestoreError(string json);
    }
}
