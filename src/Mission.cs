/*
 * Tracks progress toward a level's missions. InitScore builds one zero-amount entry per mission
 * type, AddScore adds to the entry of the matching type, and IsWin checks every entry against the
 * required amounts in LevelData.requestMissions. InitScore must run first, because AddScore
 * ignores any type that has no entry.
 */
using System.Collections.Generic;

public class Mission
{
    public MissionType type;
    public int amount;

    public Mission(int pAmount, MissionType missionType)
    {
        amount = pAmount;
        type = missionType;
    }
}

public class MissionManager
{
    public static MissionManager Instance;

    public List<Mission> missionScores = new List<Mission> ();

    public MissionManager ()
    {
        Instance = this;
    }
    
    public void InitScore(List<Mission> missions)
    {
        missionScores.Clear();
        for (int i = 0; i < missions.Count; i++)
        {
            Mission _mission = new Mission(0, missions[i].type);
            missionScores.Add(_mission);
        }
    }

    public void AddScore(int amount, MissionType missionType)
    {
        Mission _mission = missionScores.Find(obj => obj.type == missionType);
        if (_mission != null)
        {
            _mission.amount += amount;
        }
    }
    
    public Mission GetMission(MissionType missionType)
    {
        return missionScores.Find(obj => obj.type == missionType);
    }

    public bool IsWin ()
    {
        foreach (var mission in LevelData.requestMissions)
        {
            // Every requested type needs an entry from InitScore, because GetMission returns null
            // for an unknown type and reading amount from null throws.
            if (GetMission(mission.type).amount < mission.amount)
                return false;
        }
        return true;
    }
}
