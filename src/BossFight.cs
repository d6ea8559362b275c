/*
 * Chooses which of three BossFightPhase components on the boss is active based on the boss's
 * health, keeping at most one enabled at a time. Awake disables all phases and fixes their order
 * as found on the object. OnEnable and CheckFightPhase pick the phase, and OnDisable turns them
 * all off.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BossFight : MonoBehaviour
{
    private BossScript bossScript;

    private List<BossFightPhase> fightPhaseList = new List<BossFightPhase>();

    private readonly List<BossFightPhase> fightPhaseListInOrder = new List<BossFightPhase>();

    private int indexOfCurrentFightPhase = -1;

    void Awake()
    {
        bossScript = GetComponent<BossScript>();
        fightPhaseList = GetComponents<BossFightPhase>().ToList();
        fightPhaseList.ForEach(delegate (BossFightPhase fightPhase) {
            fightPhase.enabled = false;
        });

        // This needs at least three BossFightPhase components, taken in GetComponents order.
        fightPhaseListInOrder.Add(fightPhaseList[0]);
        fightPhaseListInOrder.Add(fightPhaseList[1]);
        fightPhaseListInOrder.Add(fightPhaseList[2]);
    }

    void OnEnable()
    {
        CheckFightPhase();
    }

    void OnDisable()
    {
        fightPhaseList.ForEach(delegate (BossFightPhase fightPhase) {
            fightPhase.enabled = false;
        });
    }

    public void CheckFightPhase()
    {
        int newFightPhaseIndex;

        // e.g. 1000 HP gives phase 1, 450 gives phase 2, and 300 or less gives phase 3.
        if (bossScript.health > 600)
            newFightPhaseIndex = 1;
        else if (bossScript.health > 300)
            newFightPhaseIndex = 2;
        else
            newFightPhaseIndex = 3;

        // While the index is still -1 the first test is true, so the list is never read at -1.
        if (indexOfCurrentFightPhase != (newFightPhaseIndex - 1) || !fightPhaseListInOrder[indexOfCurrentFightPhase].enabled)
        {
            EnableFightPhaseOfIndex(newFightPhaseIndex - 1);
        }
    }

    void EnableFightPhaseOfIndex(int index)
    {
        fightPhaseList.ForEach(delegate (BossFightPhase fightPhase) {
            fightPhase.enabled = false;
        });

        fightPhaseListInOrder[index].enabled = true;

        indexOfCurrentFightPhase = index;
    }
}
