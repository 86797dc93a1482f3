/*
 * Static batting helpers: a threshold check and a random horizontal shot direction.
 */
using UnityEngine;
using LORROTEC;

public class CBattingAI
{
    public CBattingAI()
    {
    }

    public static bool CheckWhenToHitTheBall(float aValue)
    {
        bool isShotPlayed = false;

        // Only values strictly above 95 count, so 95.0 returns false and 95.5 returns true.
        if(aValue > 95.0F)
        {
            isShotPlayed = true;
        }

        return isShotPlayed;
    }

    public static Vector3 GetRandomShotDirection()
    {
        Vector3 shotDirection = new Vector3(0, 0, 0);
        for(int i = 0; i < 2; i++)
        {
            // Integer Random.Range excludes its upper bound, so each component falls in -1.00 to
            // 0.99 in steps of 0.01; y stays 0.
            int tempRandomNumber = Random.Range (-100, 100);
            float tempRandomValue = ((float)tempRandomNumber / 100F);
            if(i == 0)
            {
                shotDirection.x = tempRandomValue;
            }
            else
            {
                shotDirection.z = tempRandomValue;
            }
        }
        return shotDirection;
    }

}
