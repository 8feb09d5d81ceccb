namespace ZENVAREL.Policy
{
    public interface IPolicyManager
    {
        /// <summary>
        /// Finds the policy of the type, for one visualizer instance or for all.
        /// </summary>
        bool TryGetPolicy<T>(out T Policy, string strInstanceId = null) where T : class, new();
    }
}
