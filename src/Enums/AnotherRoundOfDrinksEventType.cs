/*
 * What happened to an offer of another round of drinks.
 */
namespace WaiterCloudClient.Enums;

public enum AnotherRoundOfDrinksEventType
{
    Offered,
    Accepted,
    Declined
}
