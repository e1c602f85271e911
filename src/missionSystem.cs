/*
 * Runs a ten-level task board. Each Task method is called when its game event happens and updates
 * a counter persisted through Global.data. When the goal is met, the method marks slot 1, 2 or 3
 * of the current level done and calls TaskLevelUpdate. TaskLevelUpdate queues a completion prompt.
 * Once all three slot flags are true, it also advances the stored level, raises the stored times
 * count and queues a second prompt. Update hands queued prompts to the UI one at a time, and waits
 * until Global.update_prompt is false again before showing the next.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 任务关卡.
/// </summary>
public class MissionSystem : MonoBehaviour
{
    /// <summary>
    /// 全局变量.
    /// </summary>
    public Global myGlobal;
    /// <summary>
    /// Unlike myGlobal, this is not looked up in Awake. It has to be assigned before the first
    /// prompt is dequeued, because Update plays a sound through it.
    /// </summary>
    public AudioReward audioRewar;

    /// <summary>
    /// A first-in, first-out queue of pairs. The first value is a task level or a marker value; the
    /// second is the task slot or a message number.
    /// </summary>
    private List<List<int>> promptData;

    /// <summary>
    /// Scratch values that TaskLevelUpdate reloads from storage on every call, so their starting
    /// values are never used.
    /// </summary>
    private int temp_taskLevel = 1;
    private int temp_times = 1;

    /// <summary>
    /// Falls back to the object tagged as game manager when no Global was assigned. The prompt
    /// queue is created here, so Update and the Prompt methods must not run before Awake.
    /// </summary>
    void Awake()
    {
        if (myGlobal == null)
        {
            myGlobal = GameObject.FindGameObjectWithTag("tag_GameManager").GetComponent<Global>();
        }

        promptData = new List<List<int>>();
    }

    void Update()
    {
        // Showing a prompt sets update_prompt to true, so the queue pauses until other code sets
        // it back to false. Several events in one frame therefore show one after another rather
        // than overwriting each other.
        if (Global.update_prompt == false && promptData.Count > 0)
        {
            Global.data_finshTaskLevel = promptData[0][0];
            Global.data_finshTaskNum = promptData[0][1];
            promptData.RemoveAt(0);
            Global.update_prompt = true;

            myGlobal.ui.Prompt();
            audioRewar.PlayRewardAudio(AudioReward.AudioKind.Audio_TaskOver);
        }
    }

    /// <summary>
    /// Queues a task-completion prompt: the level and slot numbers go straight into the level and
    /// number fields that the UI reads.
    /// </summary>
    public void PromptDataUpdate(int level,int num)
    {
        promptData.Add(new List<int>{level,num});
    }

    /// <summary>
    /// Each of these methods puts a marker value above 10 in the level slot, which keeps these
    /// prompt kinds apart from task levels 1 to 10: 1000 for rewards, 999 for font, 1001 for gems
    /// and 1002 for times.
    /// </summary>
    public void PromptRewardUpdate(int msg)
    {
        promptData.Add(new List<int> { 1000, msg });
    }

    public void PromptFontUpdate()
    {
        promptData.Add(new List<int> { 999, 0 });
    }

    public void PromptGemUpdate(int msg)
    {
        promptData.Add(new List<int> { 1001, msg });
    }

    public void PromptTimesUpdate()
    {
        promptData.Add(new List<int> { 1002, 0 });
    }


    /// <summary>
    /// The prompt is queued before the level can change, so it shows the level the task belonged
    /// to. Example: finishing slot 2 on level 4 queues the pair 4, 2. If slots 1 and 3 were already
    /// done, the level then becomes 5, the flags are cleared and a times prompt is queued after it.
    /// </summary>
    public void TaskLevelUpdate(int taskNum)
    {
        PromptDataUpdate(Global.data.DataReadInt(Global.save_taskLevel, 1), taskNum);

        if (Global.data.DataReadBool(Global.save_task01, false) &&
            Global.data.DataReadBool(Global.save_task02, false) &&
            Global.data.DataReadBool(Global.save_task03, false))
        {
            temp_taskLevel = Global.data.DataReadInt(Global.save_taskLevel, 1);
            temp_taskLevel++;

            // At level 10, the new value is 11. The flags stay true and 11 is still written, so
            // later completions keep reading all three flags as done.
            if (temp_taskLevel <= 10)
            {
                Global.data.DataWrite(Global.save_task01, false);
                Global.data.DataWrite(Global.save_task02, false);
                Global.data.DataWrite(Global.save_task03, false);
            }
            Global.data.DataWrite(Global.save_taskLevel, temp_taskLevel);
            // Tells the UI to rebuild its task table for the new level.
            Global.update_propTable = true;

            // Each level-up adds one to the stored times count. The same value is what
            // Global.InitGameData loads into data_times.
            temp_times = Global.data.DataReadInt(Global.save_times, 1);
            temp_times++;
            Global.data.DataWrite(Global.save_times, temp_times);
            Global.update_times = true;

            PromptTimesUpdate();
        }
    }
    /// <summary>
    /// 累计完成3次游戏.
    /// </summary>

    private int tempTask01_1 = 0;
    /// <summary>
    /// Counters work the same way in every counting task: read the stored count, add one, and
    /// compare it with the goal. When the goal is reached, set the flag and store 0; otherwise
    /// store the new count. Example: a stored 2 becomes 3 here, which meets the goal, so slot 1 is
    /// marked and the count returns to 0.
    /// </summary>
    public void Task001_1()
    {
        tempTask01_1 = Global.data.DataReadInt(Global.save_gameTime, 0);

        tempTask01_1++;

        // save_gameTime is also the counter for Task004_1 and Task009_1. Whichever of these runs
        // uses and resets the same stored count.
        if (tempTask01_1 >= 3)
        {
            Global.data.DataWrite(Global.save_task01, true);
            TaskLevelUpdate(1);
            Global.data.DataWrite(Global.save_gameTime, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_gameTime, tempTask01_1);
        }
    }



    /// <summary>
    /// 升级一次武将.
    /// </summary>
    public void Task001_2()
    {
        // Tasks without a counter mark their slot on the first call, so the caller decides when
        // the event counts.
        Global.data.DataWrite(Global.save_task02, true);

        TaskLevelUpdate(2);
    }

    /// <summary>
    /// 累计完成5000分.
    /// </summary>

    private int tempTask01_3 = 0;
    public void Task001_3()
    {
        // Score tasks only read the cumulative score and never add to it. The stored total has to
        // be built up elsewhere, and it returns to 0 only when this goal is met.
        tempTask01_3 = Global.data.DataReadInt(Global.save_score, 0);

        if (tempTask01_3 >= 5000)
        {
            Global.data.DataWrite(Global.save_task03, true);
            TaskLevelUpdate(3);
            Global.data.DataWrite(Global.save_score, 0);
        }
    }

    /// <summary>
    /// 完成一次每日任务.
    /// </summary>
    public void Task002_1()
    {
        Global.data.DataWrite(Global.save_task01, true);

        TaskLevelUpdate(1);
    }
    /// <summary>
    /// 累计吸金币六次.
    /// </summary>
    private int tempTask02_2 = 0;
    public void Task002_2()
    {
        tempTask02_2 = Global.data.DataReadInt(Global.save_suctionTime, 0);

        tempTask02_2++;

        if (tempTask02_2 >= 6)
        {
            Global.data.DataWrite(Global.save_task02, true);
            TaskLevelUpdate(2);
            Global.data.DataWrite(Global.save_suctionTime, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_suctionTime, tempTask02_2);
        }
    }
    /// <summary>
    /// 进入一次金币奖励关.
    /// </summary>
    public void Task002_3()
    {
        Global.data.DataWrite(Global.save_task03, true);
        TaskLevelUpdate(3);
    }

    /// <summary>
    /// 累计击杀50个敌人.
    /// </summary>

    private int tempTask03_1 = 0;
    public void Task003_1()
    {
        tempTask03_1 = Global.data.DataReadInt(Global.save_soldier, 0);

        tempTask03_1++;

        if (tempTask03_1 >= 50)
        {
            Global.data.DataWrite(Global.save_task01, true);
            TaskLevelUpdate(1);
            Global.data.DataWrite(Global.save_soldier, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_soldier, tempTask03_1);
        }
    }

    /// <summary>
    /// 单次游戏达到10000分.
    /// </summary>
    public void Task003_2()
    {
        // Reads the score of the current run from Global.data_score, not the stored cumulative
        // score, so it must be called before InitGameData resets that value.
        if (Global.data_score > 10000)
        {
            Global.data.DataWrite(Global.save_task02, true);
            TaskLevelUpdate(2);
        }
    }

    /// <summary>
    /// 使用三次超级翅膀 .
    /// </summary>
    private int tempTask03_3 = 0;
    public void Task003_3()
    {
        tempTask03_3 = Global.data.DataReadInt(Global.save_superWind, 0);

        tempTask03_3++;

        if (tempTask03_3 >= 3)
        {
            Global.data.DataWrite(Global.save_task03, true);
            TaskLevelUpdate(3);
            Global.data.DataWrite(Global.save_superWind, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_superWind, tempTask03_3);
        }
    }

    /// <summary>
    /// 累计完成5次游戏.
    /// </summary>

    private int tempTask04_1 = 0;
    public void Task004_1()
    {
        tempTask04_1 = Global.data.DataReadInt(Global.save_gameTime, 0);

        tempTask04_1++;

        if (tempTask04_1 >= 5)
        {
            Global.data.DataWrite(Global.save_task01, true);
            TaskLevelUpdate(1);
            Global.data.DataWrite(Global.save_gameTime, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_gameTime, tempTask04_1);
        }
    }

    /// <summary>
    /// 使用孙尚香完成一次游戏.
    /// </summary>
    public void Task004_2()
    {
        Global.data.DataWrite(Global.save_task02, true);
        TaskLevelUpdate(2);
    }

    /// <summary>
    /// 累积使用5次保护卷轴.
    /// </summary>

    private int tempTask04_3 = 0;
    public void Task004_3()
    {
        tempTask04_3 = Global.data.DataReadInt(Global.save_protectBook, 0);

        tempTask04_3++;

        if (tempTask04_3 >= 5)
        {
            Global.data.DataWrite(Global.save_task03, true);
            TaskLevelUpdate(3);
            Global.data.DataWrite(Global.save_protectBook, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_protectBook, tempTask04_3);
        }
    }
    /// <summary>
    /// 累积完成30000分.
    /// </summary>

    private int tempTask05_1 = 0;
    /// <summary>
    /// Same pattern as Task001_3 with a goal of 30000. Meeting it clears the shared score total,
    /// which the other score tasks also read.
    /// </summary>
    public void Task005_1()
    {
        tempTask05_1 = Global.data.DataReadInt(Global.save_score, 0);

        if (tempTask05_1 >= 30000)
        {
            Global.data.DataWrite(Global.save_task01, true);
            TaskLevelUpdate(1);
            Global.data.DataWrite(Global.save_score, 0);
        }
    }
    /// <summary>
    /// 累积使用飞机飞行6次.
    /// </summary>

    private int tempTask05_2 = 0;
    public void Task005_2()
    {
        tempTask05_2 = Global.data.DataReadInt(Global.save_flyTime, 0);

        tempTask05_2++;

        if (tempTask05_2 >= 6)
        {
            Global.data.DataWrite(Global.save_task02, true);
            TaskLevelUpdate(2);
            Global.data.DataWrite(Global.save_flyTime, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_flyTime, tempTask05_2);
        }
    }
    /// <summary>
    /// 升级武将3次.
    /// </summary>

    private int tempTask05_3 = 0;
    public void Task005_3()
    {
        tempTask05_3 = Global.data.DataReadInt(Global.save_upgradeTime, 0);

        tempTask05_3++;

        if (tempTask05_3 >= 3)
        {
            Global.data.DataWrite(Global.save_task03, true);
            TaskLevelUpdate(3);
            Global.data.DataWrite(Global.save_upgradeTime, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_upgradeTime, tempTask05_3);
        }
    }
    /// <summary>
    /// 累积进入五次金币奖励关.
    /// </summary>

    private int tempTask06_1 = 0;
    /// <summary>
    /// The stored count of coin-level entries survives between runs, so 5 entries may span several
    /// games.
    /// </summary>
    public void Task006_1()
    {
        tempTask06_1 = Global.data.DataReadInt(Global.save_goldTime, 0);

        tempTask06_1++;

        if (tempTask06_1 >= 5)
        {
            Global.data.DataWrite(Global.save_task01, true);
            TaskLevelUpdate(1);
            Global.data.DataWrite(Global.save_goldTime, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_goldTime, tempTask06_1);
        }
    }

    /// <summary>
    /// 使用关羽完成一次游戏.
    /// </summary>
    public void Task006_2()
    {
        Global.data.DataWrite(Global.save_task02, true);
        TaskLevelUpdate(2);
    }

    /// <summary>
    /// 使用分数加倍+5.
    /// </summary>
    public void Task006_3()
    {
        Global.data.DataWrite(Global.save_task03, true);
        TaskLevelUpdate(3);
    }
    /// <summary>
    /// 累积变成矮人六次.
    /// </summary>

    private int tempTask07_1 = 0;
    public void Task007_1()
    {
        tempTask07_1 = Global.data.DataReadInt(Global.save_smallTime, 0);

        tempTask07_1++;

        if (tempTask07_1 >= 6)
        {
            Global.data.DataWrite(Global.save_task01, true);
            TaskLevelUpdate(1);
            Global.data.DataWrite(Global.save_smallTime, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_smallTime, tempTask07_1);
        }
    }

    /// <summary>
    /// 累积复活5次.
    /// </summary>

    private int tempTask07_2 = 0;
    public void Task007_2()
    {
        tempTask07_2 = Global.data.DataReadInt(Global.save_reviveTime, 0);

        tempTask07_2++;

        if (tempTask07_2 >= 5)
        {
            Global.data.DataWrite(Global.save_task02, true);
            TaskLevelUpdate(2);
            Global.data.DataWrite(Global.save_reviveTime, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_reviveTime, tempTask07_2);
        }
    }
    /// <summary>
    /// 累积50000分.
    /// </summary>

    private int tempTask07_3 = 0;
    public void Task007_3()
    {
        tempTask07_3 = Global.data.DataReadInt(Global.save_score, 0);

        if (tempTask07_3 >= 50000)
        {
            Global.data.DataWrite(Global.save_task03, true);
            TaskLevelUpdate(3);
            Global.data.DataWrite(Global.save_score, 0);
        }
    }

    /// <summary>
    /// 单次游戏30000分.
    /// </summary>
    public void Task008_1()
    {
        // Uses the score of the current run. A run scoring 30000 or more marks slot 1 on level 8.
        if (Global.data_score >= 30000)
        {
            Global.data.DataWrite(Global.save_task01, true);
            TaskLevelUpdate(1);
        }
    }

    /// <summary>
    /// 少年孔明完成一次游戏.
    /// </summary>
    public void Task008_2()
    {
        Global.data.DataWrite(Global.save_task02, true);
        TaskLevelUpdate(2);
    }
    /// <summary>
    /// 变成巨人6次.
    /// </summary>

    private int tempTask08_3 = 0;
    public void Task008_3()
    {
        tempTask08_3 = Global.data.DataReadInt(Global.save_bigTime, 0);

        tempTask08_3++;

        if (tempTask08_3 >= 6)
        {
            Global.data.DataWrite(Global.save_task03, true);
            TaskLevelUpdate(3);
            Global.data.DataWrite(Global.save_bigTime, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_bigTime, tempTask08_3);
        }
    }
    /// <summary>
    /// 累积完成10次游戏.
    /// </summary>

    private int tempTask09_1 = 0;
    public void Task009_1()
    {
        tempTask09_1 = Global.data.DataReadInt(Global.save_gameTime, 0);

        tempTask09_1++;

        if (tempTask09_1 >= 10)
        {
            Global.data.DataWrite(Global.save_task01, true);
            TaskLevelUpdate(1);
            Global.data.DataWrite(Global.save_gameTime, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_gameTime, tempTask09_1);
        }
    }

    /// <summary>
    /// 累计获得80000分.
    /// </summary>

    private int tempTask09_2 = 0;
    public void Task009_2()
    {
        tempTask09_2 = Global.data.DataReadInt(Global.save_score, 0);

        if (tempTask09_2 >= 80000)
        {
            Global.data.DataWrite(Global.save_task02, true);
            TaskLevelUpdate(2);
            Global.data.DataWrite(Global.save_score, 0);
        }
    }

    /// <summary>
    /// 升级五次武将.
    /// </summary>
    
    private int tempTask09_3 = 0;
    /// <summary>
    /// Shares save_upgradeTime with Task005_3. Both clear the count when their own goal is reached.
    /// </summary>
    public void Task009_3()
    {
        tempTask09_3 = Global.data.DataReadInt(Global.save_upgradeTime, 0);

        tempTask09_3++;

        if (tempTask09_3 >= 5)
        {
            Global.data.DataWrite(Global.save_task03, true);
            TaskLevelUpdate(3);
            Global.data.DataWrite(Global.save_upgradeTime, 0);
        }
        else
        {
            Global.data.DataWrite(Global.save_upgradeTime, tempTask09_3);
        }
    }

    /// <summary>
    /// 单次游戏达到50000分.
    /// </summary>
    public void Task010_1()
    {
        if (Global.data_score > 50000)
        {
            Global.data.DataWrite(Global.save_task01, true);
            TaskLevelUpdate(1);
        }
    }

    /// <summary>
    /// 使用赵云完成一局游戏.
    /// </summary>
    public void Task010_2()
    {
        Global.data.DataWrite(Global.save_task02, true);
        TaskLevelUpdate(2);
    }

    /// <summary>
    /// 单次游戏中,每样道具获得一次.
    /// </summary>
    public void Task010_3()
    {
        // All five flags are cleared by Global.InitGameData at the start of each run, so every
        // item effect must happen within the same game for this slot to be marked.
        if ((Global.biged == true) &&
            (Global.smalled == true) &&
            (Global.jumped == true) &&
            (Global.suctioned == true) &&
            (Global.flyed == true))
        {
            Global.data.DataWrite(Global.save_task03, true);
            TaskLevelUpdate(3);
        }
    }
}
