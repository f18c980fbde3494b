/*
 * Keeps the best score for each level across scenes and saves it to PlayerPrefs under keys
 * "level1" to "level12". Awake keeps one instance and loads the saved scores. giveScore records
 * only improvements and updates the total. getScore shows "X" for a level's top score.
 */
using UnityEngine;

[System.Serializable]
public class ScoreController : MonoBehaviour {
	
	public bool clearSavedData;
	
	public static int numLevels = 12;
	
	public static int perfectScore = 1500;
	
	private int[] scores = new int[ScoreController.numLevels];
	
	private int totalScore;
	
	public void Awake () {
		// The count includes this object, so a second copy created when a scene reloads destroys
		// itself.
		int num = GameObject.FindGameObjectsWithTag("scoreController").Length;
        if (num > 1) DestroyImmediate(gameObject);
        else {
			DontDestroyOnLoad(transform.gameObject);
			if(clearSavedData)
				PlayerPrefs.DeleteAll();
			for(int i = 0; i < numLevels; i++)
				scores[i] = 0;
			totalScore = 0;
			loadSavedData();
		}
	}
	
	public void loadSavedData(){
		for(int i = 0; i < numLevels; i++)
			if(PlayerPrefs.HasKey("level"+(i+1))){
				scores[i] = PlayerPrefs.GetInt ("level"+(i+1));
				totalScore += scores[i];
			}
	}
	
	public string getScore(int level){
		// Levels are numbered from 1, so level 1 is stored at index 0.
		int score = scores[level-1];
		string s = score.ToString();
		// The top score is 100 for each of levels 1 to 11 and 400 for level 12. Together they add
		// up to perfectScore: 11 × 100 + 400 = 1500.
		if(score == 100 && level != 12 || score == 400 && level == 12) s = "X";
		return s;
	}
	
	public int getTotalScore(){
		return totalScore;
	}
	
	public bool isPerfectScore(){
		return totalScore == perfectScore;
	}
	
	public void giveScore(int level, int score){
		// Equal or lower scores are ignored, so a saved best is never lowered.
		if(score > scores[level-1]){
			scores[level-1] = score;
			calculateTotalScore();
			PlayerPrefs.SetInt("level"+level, score);
			PlayerPrefs.Save();
		}
	}
	
	private void calculateTotalScore(){
		totalScore = 0;
		for(int i = 0; i < numLevels; i++)
			totalScore += scores[i];
	}
	
}
