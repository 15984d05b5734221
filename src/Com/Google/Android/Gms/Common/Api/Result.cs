/*
 * Declares a result type whose status a caller reads through getStatus.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result {
        Status getStatus();
    }
}
