/*
 * Converts total experience into a level capped at 30, and into progress and span within that
 * level.
 */
using UnityEngine;

public class LV_Manager : MonoBehaviour
{

    public static LV_Manager instance;


    void Awake()
    {
        instance = this;
    }

    //////////////////////////////////////////////// for Exp
    public int lv_Cal(double exp)
    {
        // Level L starts at 100·L² − 100 exp. For example, exp 450 gives sqrt(5.5) ≈ 2.34, so
        // level 2, with progress 150 of a span of 500.
        int lv = (int)Mathf.Sqrt((((float)exp + 100.0f) * 0.01f));

        if (lv > 30)
        {
            lv = 30;
        }
        return lv;
    }
    public double now_max_exp_cal(int lv)
    {
        return 100 + 200 * lv;
    }
    public double now_exp_cal(double exp, int lv)
    {
        return exp - 100 * (lv * lv - 1);
    }
    //////////////////////////////////////////////// for Exp


}
