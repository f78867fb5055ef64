using UnityEngine;

/// <summary>
/// Time of day, day and week, on "TimeManager". It persists across scene loads.
/// </summary>
public class TimeScript : MonoBehaviour
{
    public TimeOfDay _ToD = TimeOfDay.Morning;
    public int day = 1;
    public int week = 1;

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// One time step: the next time of day. After Night comes the next day, and after day 7 the
    /// next week, from day 1.
    /// </summary>
    public void AdvanceTime(){
        if(_ToD != TimeOfDay.Night){
            _ToD++;
            return;
        }
        _ToD = TimeOfDay.Morning;
        day++;
        if(day > 7){
            day = 1;
            week++;
        }
    }
}
