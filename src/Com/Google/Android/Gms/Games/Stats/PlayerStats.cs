/*
 * Declares read-only accessors for per-player statistics: session counts and lengths, purchase
 * count, days since last played, and several spend and churn estimates as floats.
 */
namespace Com.Google.Android.Gms.Games.Stats
{
    public interface PlayerStats {

        float getAverageSessionLength();

        float getChurnProbability();

        int getDaysSinceLastPlayed();

        int getNumberOfPurchases();

        int getNumberOfSessions();

        float getSessionPercentile();

        float getSpendPercentile();

        float getSpendProbability();
        float getHighSpenderProbability();

        float getTotalSpendNext28Days();
    }
}
