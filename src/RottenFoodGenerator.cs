using UnityEngine;

public class RottenFoodGenerator : MonoBehaviour {
    private bool hasTriedToGenerateLuckyRandomRottenPizza;
    private bool hasGenerated1stRottenFood;
    public ScoreManager vomitScore;
    public GameObject RottenFoodPowerUp;
    private const int pointWidthToGenerateNextRottenPizza = 150;
    private int nextPointLevelToGenerateRottenFood = pointWidthToGenerateNextRottenPizza;
    public float yOffset = .3f;


        //have a slight (1/10) chance that rotten food will spawn at +20 score
        //if it doesnt, spawn a rotten food at exactly +50 score
        //also spawn rotten food every + 150 score

    //if 20 points, 1/10 chance to generate rotten pizza!
    void tryToGenerateLuckyRottenPizza()
    {
        if (hasTriedToGenerateLuckyRandomRottenPizza) //if you have already tried to generate your lucky pizza
        {
            return;
        }

        if (vomitScore.getScore() >= 20) //hasnt tried to generate lucky pizza
        {
            hasTriedToGenerateLuckyRandomRottenPizza = true;

            if (Random.Range(0, 10) == 0)
            {
                hasGenerated1stRottenFood = true;
                //instantiate lucky rotten food here!
                generateRottenFood();

            }
        }
    }

    void Update ()
    {
        tryToGenerateLuckyRottenPizza();
        if (vomitScore.getScore() >= 50 && hasGenerated1stRottenFood == false)
        {
            hasGenerated1stRottenFood = true;
            generateRottenFood();
        }
        else if (vomitScore.getScore() >= nextPointLevelToGenerateRottenFood)
        {
            nextPointLevelToGenerateRottenFood += pointWidthToGenerateNextRottenPizza;
            generateRottenFood();
        }
	}

    void generateRottenFood()
    {
        GameObject theRottenFood = Instantiate (RottenFoodPowerUp, transform.position + yOffset * Vector3.up, Quaternion.identity);
        theRottenFood.SetActive(true);
    }
}
