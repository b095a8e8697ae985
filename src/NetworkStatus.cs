namespace BlueDV
{
/// <summary>
/// Member order fixes the values: NotReachable is 0, the default for an unset field.
/// </summary>
public enum NetworkStatus
{
        /// <summary>
        /// The host is not reachable      
        /// </summary>
        NotReachable,
        /// <summary>
        ///  The host is reachable via carrier data network
        /// </summary>
        ReachableViaCarrierDataNetwork,
        /// <summary>
        /// The host is reachable via wifi network
        /// </summary>
        ReachableViaWiFiNetwork
}
}
