/*
 * Reports a finished run to the sign-in service: the run's score to the most-points leaderboard,
 * and each score achievement that the run reached as complete.
 */
using UnityEngine;

public class GameCenter : MonoBehaviour
{
	public int highScoreInt;

	public void setGameOver()
	{
		Social.ReportScore(highScoreInt, GPIDConstants.leaderboard_most_points, success => { });

		reportAchievementIfReached(GPIDConstants.achievement_hit_25, 25);
		reportAchievementIfReached(GPIDConstants.achievement_hit_50, 50);
		reportAchievementIfReached(GPIDConstants.achievement_hit_75, 75);
		reportAchievementIfReached(GPIDConstants.achievement_hit_100, 100);
		reportAchievementIfReached(GPIDConstants.achievement_hit_300, 300);
	}

	private void reportAchievementIfReached(string achievementID, int score)
	{
		if(highScoreInt >= score)
		{
			Social.ReportProgress(achievementID, 100.0, success => { });
		}
	}
}
