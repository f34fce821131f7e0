using UnityEngine;


/// <summary>
/// Google analystic 에 보낼 view_type 
/// </summary>
public enum GoogleAnalyticsHitType
{
    /// <summary>
    /// Values run 0 to 7 in this order, so add new types only at the end.
    /// </summary>
    PAGEVIEW,
    APPVIEW,
    EVENT,
    TRANSACTION,
    ITEM,
    SOCIAL,
    EXCEPTION,
    TIMING,
};
