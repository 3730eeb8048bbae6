/*
 * Holds one level's state: selection, unlock flag, best star count, reward thresholds, and an
 * ordered list of Scenario entries played one after another through currentScenario. InitScenario
 * and ResetTurn look up the start and end spots by name, place the shared Checker on the end spot,
 * switch on the scenario's potkocsi at the start spot and switch the others off, and ask GameMain
 * to create any cargo. NexTurnNoInit and NextTurn count finished turns and then move to the next
 * scenario, replay the current one, or end the level through GameMain. FlashRect is meant to be
 * called repeatedly; it pulses the spots while flags raised by InitScenario and ResetTurn stay
 * set, and SetInitialState and SetStartLocRed clear them. Most methods read
 * Scenarios[currentScenario], so AddScenario must have been called at least once before them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class LevelDescriptor
{
    public bool bSelected;
    /// <summary>
    /// Init sets this to the same value as bSelected; nothing in this class changes it afterwards,
    /// so it keeps the selection given to Init.
    /// </summary>
    public bool bOldSelectedSate = false;
    int iLevelNum;
    public int iStarNum;
    public bool bUnlocked;
    DateTime timeValue;
    public string sLevelDesc;
    int iLevelNeedTractor;
    int SceneNum;
    /// <summary>
    /// Played in list order, with currentScenario as the index; while the list is empty, every
    /// method that reads Scenarios[currentScenario] throws ArgumentOutOfRangeException.
    /// </summary>
    public List<Scenario> Scenarios = new List<Scenario>();
    /// <summary>
    /// potkocsiNames and potkocsik run in parallel: entry i of potkocsik is the object found for
    /// name i, and InitScenario may overwrite it with the "(Clone)" copy.
    /// </summary>
    public List<string> potkocsiNames;
    public List<GameObject> potkocsik;

    public int  currentScenario = 0;

    // rewards //
    DateTime revTime1star;
    DateTime revTime2star;
    DateTime revTime3star;

    int revCar1star;
    int revCar2star;
    int revCar3star;

    /// <summary>
    /// 0 after InitRewardsTime and 1 after InitRewardsCar, so it shows which threshold set was
    /// loaded last; the other set keeps its old values.
    /// </summary>
    public int actRevardType = 0;

    Texture endTexture;
    Texture startTexture;

    /// <summary>
    /// AddScenario adds each scenario's turn count to both MaxTurn and MaxCargoInLevel;
    /// FinishedTurn and LostCargoInLevel track progress, and RestartLevel sets them back to zero.
    /// </summary>
    public int MaxTurn = 0;
    public int FinishedTurn = 0;
    public int MaxCargoInLevel = 0;
    public int LostCargoInLevel = 0;

    public int reward_fully_coins = 5;
    public int reward_coins = 1;

    /// <summary>
    /// Set from gMain.restSeconds when the last scenario ends.
    /// </summary>
    public float maxtime = 0;
    

    public LevelDescriptor()
    {
        // Loaded once for each instance; endTexture goes on active spots and startTexture on
        // dimmed ones (see SetInitialState and SetStartLocRed).
        endTexture = (Texture)Resources.Load("level/Textures/target_to");
        startTexture = (Texture)Resources.Load("level/Textures/target_from2");

        potkocsiNames = new List<string>();
        potkocsik = new List<GameObject>();

        // This order fixes the indexes shared with potkocsik; a scenario's sPotkocsi must match
        // one of these names exactly, or InitScenario places no potkocsi and switches them all
        // off.
        potkocsiNames.Add("Ut01");
        potkocsiNames.Add("Ut02");
        potkocsiNames.Add("Ut03");
        potkocsiNames.Add("Ut04");
        potkocsiNames.Add("Ut05");
        potkocsiNames.Add("Ut08");
        potkocsiNames.Add("Ut06_gas");
        potkocsiNames.Add("Ut06_milk");    /// Milk
        potkocsiNames.Add("Ut06_water");    /// Water
        potkocsiNames.Add("Ut06_soda");    /// Soda
        potkocsiNames.Add("Ut07");
        potkocsiNames.Add("Ut09");
        potkocsiNames.Add("Ut10");
        potkocsiNames.Add("Ut11");

        // Runs during construction, so potkocsik holds what GameObject.Find sees at that moment;
        // Find skips inactive objects, so a hidden or clone-named one is stored as null.
        StorePotkocsi();
    }

  

    /// <summary>
    /// Sets identity and progress in one call; bOldSelectedSate receives the same selection value.
    /// </summary>
    public void Init(bool selected, int levelNum, int starNum, bool Unlocked, int LevelNeedTractor)
    {
        bSelected = selected;
        iLevelNum = levelNum;
        iStarNum = starNum;
        bUnlocked = Unlocked;
        iLevelNeedTractor = LevelNeedTractor;
        bOldSelectedSate = selected;
    }

    /// <summary>
    /// The 3-star time is tested first in GetRewardStarsNumInTime, so for the tiers to work it
    /// should be the earliest of the three limits.
    /// </summary>
    public void InitRewardsTime(DateTime rev1, DateTime rev2, DateTime rev3)
    {
        revTime1star = rev1;
        revTime2star = rev2;
        revTime3star = rev3;
        actRevardType = 0;
    }

    /// <summary>
    /// The 3-star count is tested first in GetRewardStarsNumInCar, so for the tiers to work it
    /// should be the largest of the three.
    /// </summary>
    public void InitRewardsCar(int rev1, int rev2, int rev3)
    {
        revCar1star = rev1;
        revCar2star = rev2;
        revCar3star = rev3;
        actRevardType = 1;
    }

    /// <summary>
    /// Takes the first limit that time does not pass, from 3 stars down. With limits 1:00, 1:30 and
    /// 2:00 for 3, 2 and 1 stars, a time of 1:40 fails the first two tests, passes 2:00 and returns
    /// 1; a time after 2:00 returns 0.
    /// </summary>
    public int GetRewardStarsNumInTime(DateTime time)
    {
        if ((time.CompareTo(revTime3star) <= 0))
        {
            return 3;
        }
        else if ((time.CompareTo(revTime2star) <= 0))
        {
            return 2;
        }
        else if ((time.CompareTo(revTime1star) <= 0))
        {
            return 1;
        }
        else return 0;

    }

    /// <summary>
    /// Takes the first tier whose count cars reaches, from 3 stars down. With thresholds 2, 4 and 6
    /// for 1, 2 and 3 stars, cars = 5 fails 6, reaches 4 and returns 2; cars = 1 returns 0.
    /// </summary>
    public int GetRewardStarsNumInCar(int cars)
    {
        if (revCar3star <= cars)
        {
            return 3;
        }
        else if (revCar2star <= cars)
        {
            return 2;
        }
        else if (revCar1star <= cars)
        {
            return 1;
        }
        else return 0;

    }

    /// <summary>
    /// Called when something joins at tr; it places the scenario's cargo once and then hands every
    /// tagged cargo object back to physics.
    /// </summary>
    public void AddRakomany(Transform tr)
    {
        Scenario scenario = Scenarios[currentScenario];

        // InitScenario gives no Szallitmany object to these kinds, so nothing is moved or woken
        // for them.
        if (scenario.sSzallitmany != "Water" &&
            scenario.sSzallitmany != "Gas"&&
            scenario.sSzallitmany != "Milk"&&
            scenario.sSzallitmany != "Soda" &&
            scenario.sSzallitmany != "none")
        {
            // Only the first join in each scenario moves the cargo. Translate works in local space
            // after the rotation is copied, so the cargo ends up 0.5 left and 1 up relative to tr.
            // ResetScenarios clears the flag again.
            if (!scenario.bFirstJoin)
            {
                scenario.Szallitmany.transform.position = tr.position;
                scenario.Szallitmany.transform.rotation = tr.rotation;
                scenario.Szallitmany.transform.Translate((float)-0.5, 1, 0);
                scenario.bFirstJoin = true;
            }  

            // Every object in the scene tagged "szalitmany" is handled, not only this scenario's.
            // Each one is stopped, made non-kinematic and woken, so it falls and collides from
            // rest.
            GameObject[] goraks = GameObject.FindGameObjectsWithTag("szalitmany");
            foreach (GameObject gorak in goraks)
            {
                gorak.rigidbody.AddForce(0, 0, 0);
                gorak.rigidbody.angularVelocity = new Vector3(0, 0, 0);
                gorak.rigidbody.velocity = new Vector3(0, 0, 0);
                gorak.rigidbody.isKinematic = false;
                gorak.rigidbody.WakeUp();
            }
        }


    }

    /// <summary>
    /// Adds one scenario at the end of the list with zero progress. turn is added to both totals;
    /// for example, scenarios with 2 and 3 turns give MaxTurn 5 and MaxCargoInLevel 5. maxCargo is
    /// kept only in the scenario's iMaxCargoNum.
    /// </summary>
    public void AddScenario(string sStarLoc, string sEndLoc, string sPCar, string sSzallitmany, int turn, int maxCargo, string ActSt, string ActEnd, string ActSzall)
    {
        Scenario newScenario = new Scenario();

        newScenario.sStartLoc = sStarLoc;
        newScenario.sEndLoc = sEndLoc;
        newScenario.sSzallitmany = sSzallitmany;
        newScenario.sPotkocsi = sPCar;
        newScenario.turnNumber = turn;
        newScenario.sActual_cargo = ActSzall;
        newScenario.sActual_cargo_start = ActSt;
        newScenario.sActual_cargo_end = ActEnd;
        newScenario.iMaxCargoNum = maxCargo;
        newScenario.bFirstJoin = false;
        newScenario.finishedTurn = 0;
        

        Scenarios.Add(newScenario);
        this.MaxTurn += turn;
        this.MaxCargoInLevel += turn;
    }


    /// <summary>
    /// Records obj as the current scenario's Szallitmany unless the kind is Water, Gas, Milk or
    /// none.
    /// </summary>
    public void AddCargoToScenario(GameObject obj)
    {
        
        Scenario scenario = Scenarios[currentScenario];


        if (scenario.sSzallitmany != "Water" &&
            scenario.sSzallitmany != "Gas" &&
            scenario.sSzallitmany != "Milk" &&
            scenario.sSzallitmany != "none")
        {
            scenario.Szallitmany = obj;
        }
    }

    /// <summary>
    /// Looks the trailers up under "Player_UTS", which also finds hidden ones. Throws if a trailer
    /// exists there neither under its plain name nor as a "(Clone)".
    /// </summary>
    public void UnhideAllCar()
    {
        Transform playerUTT = GameObject.Find("Player_UTS").transform;
        for (int i = 0; i < potkocsiNames.Count; i++)
        {
            Transform fp2 = playerUTT.Find(potkocsiNames[i]);
            if (fp2 == null)
            {
               fp2 = playerUTT.Find(potkocsiNames[i] + "(Clone)");
            }

            fp2.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Appends and never clears, so each call adds potkocsiNames.Count more entries; only the first
    /// block lines up with the name indexes that InitScenario uses.
    /// </summary>
    public void StorePotkocsi()
    {
        for (int i = 0; i < potkocsiNames.Count; i++)
        {
            potkocsik.Add(GameObject.Find(potkocsiNames[i]));
        }
    }

    /// <summary>
    /// Sets up scenario num; it does not change currentScenario itself. It reads the spots again,
    /// marks them, moves the shared Checker from gMain, and puts the matching potkocsi and its new
    /// cargo at the start spot.
    /// </summary>
    public void InitScenario(int num, GameMain gMain)
    {
        Scenario scenario = Scenarios[num];
        scenario.startLoc = GameObject.Find(scenario.sStartLoc);
        scenario.endLoc = GameObject.Find(scenario.sEndLoc);

        // If either spot is missing, only log lines are written and the scenario's objects stay as
        // they were.
        if (scenario.startLoc != null && scenario.endLoc != null)
        {
            scenario.endLoc.renderer.material.mainTexture = endTexture;
            scenario.startLoc.renderer.material.mainTexture = endTexture;
            // Both alphas start at full, so FlashRect begins its pulse from opaque.
            bEnableFlashStartRect = true;
            bEnableFlashEndRect = true;
            cAlpha = 1;
            cAlpha1 = 1;

            // The Checker copies the end spot's position and takes its Euler angles with Y
            // negated; an end spot at (0, 90, 0) gives the Checker (0, -90, 0).
            scenario.Checker = gMain.Chechker;
            scenario.Checker.transform.position = scenario.endLoc.transform.position;
            Vector3 locrot = scenario.endLoc.transform.rotation.eulerAngles;
            scenario.Checker.transform.rotation = Quaternion.Euler(locrot.x, -locrot.y, locrot.z);

            // Every child of Player_UTS is switched on first, because GameObject.Find only sees
            // active objects; the loop below then switches off each name except the chosen one.
            GameObject playerUT = GameObject.Find("Player");
            GameObject playerUTT = GameObject.Find("Player_UTS");
            playerUT.SetActive(true);
            foreach (Transform ch in playerUTT.transform)
            {
                ch.gameObject.SetActive(true);
            }

            for (int i = 0; i < potkocsiNames.Count; i++)
            {

                if (potkocsiNames[i] == scenario.sPotkocsi)
                {
                    // The plain name is tried first, then the "(Clone)" name; if neither exists,
                    // the SetActive call below throws NullReferenceException.
                    scenario.potkocsi = GameObject.Find(scenario.sPotkocsi);
                    if (scenario.potkocsi == null)
                    {
                        scenario.potkocsi = GameObject.Find(scenario.sPotkocsi + "(Clone)");
                        potkocsik[i] = scenario.potkocsi;
                    }
                    scenario.potkocsi.SetActive(true);

                    scenario.potkocsi.transform.position = scenario.startLoc.transform.position;
                    scenario.potkocsi.transform.rotation = scenario.startLoc.transform.rotation;
                    // Rotation is set before the 0.8 lift, so the lift goes along the start spot's up,
                    // as in ResetTurn and SetInitialState.
                    scenario.potkocsi.transform.Translate(0, (float)0.8, 0);
                    // Kinematic, so physics leaves it at the start spot until another call clears
                    // the flag.
                    scenario.potkocsi.rigidbody.isKinematic = true;

                    if (scenario.sSzallitmany != "Water" && scenario.sSzallitmany != "Gas" && scenario.sSzallitmany != "Milk" && scenario.sSzallitmany != "Soda" && scenario.sSzallitmany != "none")
                    {
                        // The cargo starts at the potkocsi's position with the start spot's
                        // rotation, and then gets an offset in local space for each kind; a kind
                        // not listed here stays at the potkocsi's origin.
                        scenario.Szallitmany = gMain.CreateCargo(scenario.sSzallitmany);
                        scenario.Szallitmany.transform.position = scenario.potkocsi.transform.position;
                        scenario.Szallitmany.transform.rotation = scenario.startLoc.transform.rotation;
                        if (scenario.sSzallitmany == "Lucerna")
                        {
                            scenario.Szallitmany.transform.Translate((float)-0.5, (float)0.8, 0);
                        }
                        if (scenario.sSzallitmany == "rectstrawbale")
                        {
                            scenario.Szallitmany.transform.Translate((float)-0.0, 0, 0);
                        }
                        if (scenario.sSzallitmany == "RoundStrawBale")
                        {
                            scenario.Szallitmany.transform.Translate((float)-0.0, (float)0.5, 0);
                        }
                        if (scenario.sSzallitmany == "tragya")
                        {
                            scenario.Szallitmany.transform.Translate((float)(0), (float)0.8, 0);
                        }
                    }
                    else
                    {
                        scenario.Szallitmany = null;
                    }

                }
                else
                {
                    // Same two-name lookup for every potkocsi that is not chosen; if neither name
                    // is found, SetActive throws.
                    GameObject fp3 = GameObject.Find(potkocsiNames[i]);
                    if (fp3 == null)
                    {
                        fp3 = GameObject.Find(potkocsiNames[i] + "(Clone)");
                    }

                    fp3.SetActive(false);
                }
            }
            
        }
        else
        {
            if (scenario.startLoc == null)
                Debug.Log("[InitScenario] start location not find: " + scenario.sStartLoc);

            if (scenario.endLoc == null)
                Debug.Log("[InitScenario] end location not find: " + scenario.sEndLoc);
        }

    }

    /// <summary>
    /// Replays the current scenario's setup like InitScenario, but reuses scenario.Checker, so
    /// InitScenario or MoveChecker must have set it first. Unlike InitScenario, it does not write a
    /// found clone back into potkocsik.
    /// </summary>
    public void ResetTurn(GameMain gMain)
    {
        Scenario scenario = Scenarios[currentScenario];
        scenario.startLoc = GameObject.Find(scenario.sStartLoc);
        scenario.endLoc = GameObject.Find(scenario.sEndLoc);

        if (scenario.startLoc != null && scenario.endLoc != null)
        {
            scenario.endLoc.renderer.material.mainTexture = endTexture;
            scenario.startLoc.renderer.material.mainTexture = endTexture;
            bEnableFlashStartRect = true;
            bEnableFlashEndRect = true;
            cAlpha = 1;
            cAlpha1 = 1;

            scenario.Checker.transform.position = scenario.endLoc.transform.position;
            Vector3 locrot = scenario.endLoc.transform.rotation.eulerAngles;
            scenario.Checker.transform.rotation = Quaternion.Euler(locrot.x, -locrot.y, locrot.z);



            GameObject playerUT = GameObject.Find("Player");
            playerUT.SetActive(true);
            GameObject playerUTT = GameObject.Find("Player_UTS");
            playerUT.SetActive(true);
            foreach (Transform ch in playerUTT.transform)
            {
                ch.gameObject.SetActive(true);
            }

            for (int i = 0; i < potkocsiNames.Count; i++)
            {
                if (potkocsiNames[i] == scenario.sPotkocsi)
                {
                    scenario.potkocsi = GameObject.Find(scenario.sPotkocsi);
                    if (scenario.potkocsi == null)
                    {
                        scenario.potkocsi = GameObject.Find(scenario.sPotkocsi + "(Clone)");
                    }
                    scenario.potkocsi.SetActive(true);

                    scenario.potkocsi.transform.position = scenario.startLoc.transform.position;
                    scenario.potkocsi.transform.rotation = scenario.startLoc.transform.rotation;
                    scenario.potkocsi.transform.Translate(0, (float)0.8, 0);
                    scenario.potkocsi.rigidbody.isKinematic = true;

                    if (scenario.sSzallitmany != "Water" && scenario.sSzallitmany != "Gas" && scenario.sSzallitmany != "Milk" && scenario.sSzallitmany != "Soda" && scenario.sSzallitmany != "none")
                    {
                        scenario.Szallitmany = gMain.CreateCargo(scenario.sSzallitmany);
                        scenario.Szallitmany.transform.position = scenario.potkocsi.transform.position;
                        scenario.Szallitmany.transform.rotation = scenario.startLoc.transform.rotation;
                        if (scenario.sSzallitmany == "Lucerna")
                        {
                            scenario.Szallitmany.transform.Translate((float)-0.5, (float)0.8, 0);
                        }
                        if (scenario.sSzallitmany == "tragya")
                        {
                            scenario.Szallitmany.transform.Translate((float)(0), (float)0.8, 0);
                        }
                        if (scenario.sSzallitmany == "rectstrawbale")
                        {
                            scenario.Szallitmany.transform.Translate((float)-0.0, 0, 0);
                        }
                        if (scenario.sSzallitmany == "RoundStrawBale")
                        {
                            scenario.Szallitmany.transform.Translate((float)-0.0, (float)0.5, 0);
                        }
                    }
                    else
                    {
                        scenario.Szallitmany = null;
                    }
                    
                }
                else
                {
                    GameObject fp3 = GameObject.Find(potkocsiNames[i]);
                    if (fp3 == null)
                    {
                        fp3 = GameObject.Find(potkocsiNames[i] + "(Clone)");
                    }

                    fp3.SetActive(false);
                }
            }
        }
        else
        {
            if (scenario.startLoc == null)
                Debug.Log("[ResetTurn] start location not find: " + scenario.sStartLoc);

            if (scenario.endLoc == null)
                Debug.Log("[ResetTurn] end location not find: " + scenario.sEndLoc);
        }
    }

    /// <summary>
    /// Leaves ut as the scenario's potkocsi at the given pose, kinematic so it stays there, and
    /// returns it.
    /// </summary>
    public GameObject UnJoin(Vector3 unJoinPos, Quaternion unJoinrot, GameObject ut)
    {
        Scenario scenario = Scenarios[currentScenario];
        scenario.potkocsi = ut;
        scenario.potkocsi.transform.position = unJoinPos;
        scenario.potkocsi.transform.rotation = unJoinrot;
        scenario.potkocsi.rigidbody.isKinematic = true;
        return scenario.potkocsi;
    }

    /// <summary>
    /// Only raises the stored count, and only to values below 4. With 2 stored, 3 makes it 3, 1
    /// leaves it at 2, and 4 is ignored.
    /// </summary>
    public void SetStarNum(int Num)
    {
        if((Num < 4) && (iStarNum < Num))
        {
            iStarNum = Num;
        }
    }

    public int GetStarNum()
    {
        return iStarNum;
    }

    public bool isSelected()
    {
        return bSelected;
    }

    public void SetSelectionState(bool newState)
    {
      bSelected = newState;
    }

    public int GetLevelNum()
    {
        return iLevelNum;
    }

    public bool isUnlocked()
    {
        return bUnlocked;
    }

    public void SetUnlockState(bool newState)
    {
        bUnlocked = newState;
    }

    public int GetLevelNeedTractor()
    {
        return iLevelNeedTractor;
    }

    public void SetLevelNeedTractor(int tractorNum)
    {
        iLevelNeedTractor = tractorNum;
    }

    /// <summary>
    /// DateTime.Parse throws FormatException on text it cannot read and uses the current culture's
    /// formats.
    /// </summary>
    public void SetTime(String time)
    {
        timeValue = DateTime.Parse(time);
    }

    public void SetLevelDesc(String desc)
    {
        sLevelDesc = desc;
    }

    /// <summary>
    /// Counts one finished turn and decides what follows, without advancing currentScenario.
    /// </summary>
    public void NexTurnNoInit(GameMain gMain)
    {
        int ScenariosCount = Scenarios.Count;
        Scenario scenario = Scenarios[currentScenario];

        FinishedTurn++;
        scenario.finishedTurn++;

        

        // The scenario is done once its count reaches turnNumber; with turnNumber 3, the third
        // call goes into this branch.
        if (scenario.finishedTurn == scenario.turnNumber)
        {
            if ((ScenariosCount - 1) > currentScenario)
            {
                gMain.DeleteScenarioObjects();
                // currentScenario is not advanced here, so the same scenario is set up again;
                // NextTurn is where the index moves on.
                InitScenario(currentScenario, gMain);
                gMain.bShowTurnFinishedWindow = true;
                gMain.ShowIngameMenu(false);
            }
            else
            {
                // Last scenario: store the remaining time, show the Checker, remove the scenario
                // objects and end the level through GameMain.
                maxtime = (float)gMain.restSeconds;
                EnableChecker(true);
                gMain.ShowIngameMenu(false);
                gMain.DeleteScenarioObjects();
                gMain.LevelFinished();

            }
        }
        else
        {

            gMain.bShowTurnFinishedWindow = true;
            gMain.ShowIngameMenu(false);


        }

       

    }

    /// <summary>
    /// Reads finishedTurn but never increments it, so the count must already have been raised, as
    /// NexTurnNoInit does, for this to move past a scenario.
    /// </summary>
    public void NextTurn(GameMain gMain)
    {
        int ScenariosCount = Scenarios.Count;
        Scenario scenario = Scenarios[currentScenario];

        if (scenario.finishedTurn == scenario.turnNumber)
        {
            // Moves to the next index while one remains; with 3 scenarios, indexes 0 and 1 advance
            // and index 2 ends the level.
            if ((ScenariosCount - 1) > currentScenario)
            {
                gMain.DeleteScenarioObjects();
                currentScenario++;
                InitScenario(currentScenario, gMain);
            }
            else
            {
                maxtime = (float)gMain.restSeconds;
                gMain.DeleteScenarioObjects();
                gMain.LevelFinished();
               
            }
        }
        else
        {
            // Turns remain, so the current cargo is removed and ResetTurn puts everything back at
            // the start spot to replay.
            if(scenario.Szallitmany != null) gMain.DeleteCargo(scenario.Szallitmany);
            ResetTurn(gMain);
        }



    }

    /// <summary>
    /// "show" true shows the checker.
    /// </summary>
    public void EnableChecker(bool show)
    {
        // Does nothing while the current scenario has no Checker.
        Scenario scenario = Scenarios[currentScenario];

        if (scenario != null)
        if (scenario.Checker != null)
        {
            scenario.Checker.SetActive(show);
        }
    }

    /// <summary>
    /// Counts one lost cargo for the level when any tagged cargo object is far from the potkocsi.
    /// </summary>
    public void CheckCargo(GameMain gMain)
    {
        Scenario scenario = Scenarios[currentScenario];

        GameObject ut = scenario.potkocsi;
        if(ut == null) 
        {
            // Falls back to the "_b(Clone)" object; if neither it nor a Szallitmany exists, the
            // call returns without counting.
            ut = GameObject.Find(scenario.sPotkocsi + "_b(Clone)");
            if (ut == null) return;
        }

        if (scenario.Szallitmany == null) return;
            Vector3 potkocsiPos = ut.transform.position;
            bool failed = false;


            // CHECK CARGO //

            GameObject[] goraks = GameObject.FindGameObjectsWithTag("szalitmany");
            foreach (GameObject gorak in goraks)
            {
                Vector3 szprospos = gorak.rigidbody.transform.position;
                Vector3 len3 = szprospos - potkocsiPos;
                float len4 = len3.magnitude;

                // One object more than 5 units away is enough to fail, and LostCargoInLevel rises
                // by at most one per call.
                if (len4 > 5.0)
                {
                    failed = true;
                }
            }

            if (failed == true)
            {
                LostCargoInLevel++;
            }
    }


    /// <summary>
    /// Returns true only when the number of tagged objects farther than 10 units from the potkocsi
    /// equals iMaxCargoNum; with no potkocsi or no Szallitmany it returns false.
    /// </summary>
    public bool CheckCargoInTheCar(GameMain gMain)
    {
        Scenario scenario = Scenarios[currentScenario];

        GameObject ut = scenario.potkocsi;
        if(ut == null) 
        {
            ut = GameObject.Find(scenario.sPotkocsi + "_b(Clone)");
            if (ut == null) return false;
        }


        if (scenario.Szallitmany == null) return false;



        Vector3 potkocsiPos = ut.transform.position;
        {

            int iMaxCargoNum = scenario.iMaxCargoNum;
            int iCargosInTheCar = 0;

            // CHECK CARGO
            GameObject[] goraks = GameObject.FindGameObjectsWithTag("szalitmany");
            foreach (GameObject gorak in goraks)
            {
                Vector3 szprospos = gorak.rigidbody.transform.position;
                Vector3 len3 = szprospos - potkocsiPos;
                float len4 = len3.magnitude;

                if (len4 > 10.0)
                {
                    iCargosInTheCar++;
                }
            }

            
                // Needs an exact match: with iMaxCargoNum 2, two such objects give true and three
                // give false.
                if (iCargosInTheCar == iMaxCargoNum)
                {
                    return true;
                }
            


        }
        return false;
    }

    /// <summary>
    /// Clears progress and first-join flags in every scenario; the names, turn counts and found
    /// objects are kept.
    /// </summary>
    public void ResetScenarios()
    {
        int ScenariosCount = Scenarios.Count;
        for (int j = 0; j < ScenariosCount; j++)
        {
            Scenario scenario = Scenarios[j];
            scenario.finishedTurn = 0;
            scenario.bFirstJoin = false;
        }
    }

    /// <summary>
    /// The totals MaxTurn and MaxCargoInLevel keep the values built by AddScenario; only progress
    /// counters and the scenario index go back to the start.
    /// </summary>
    public void RestartLevel(GameMain gMain)
    {
        ResetScenarios();
        FinishedTurn = 0;
        LostCargoInLevel = 0;
        currentScenario = 0;
        InitScenario(currentScenario, gMain);
    }

    /// <summary>
    /// Puts scenario num's potkocsi back on its start spot and switches it off, then dims both
    /// spots with startTexture and grey and stops their flashing.
    /// </summary>
    public void SetInitialState(int num)
    {
        Scenario scenario = Scenarios[num];
        scenario.startLoc = GameObject.Find(scenario.sStartLoc);
        scenario.endLoc = GameObject.Find(scenario.sEndLoc);

        if (scenario.startLoc && scenario.potkocsi)
        {

            scenario.potkocsi.transform.position = scenario.startLoc.transform.position;
            scenario.potkocsi.transform.rotation = scenario.startLoc.transform.rotation;
            scenario.potkocsi.transform.Translate(0, (float)0.8, 0);
            scenario.potkocsi.SetActive(false);

        }

        // This block also writes to startLoc, so the start spot must exist whenever the end spot
        // does.
        if (scenario.endLoc)
        {
            scenario.endLoc.renderer.material.mainTexture = startTexture;
            scenario.startLoc.renderer.material.mainTexture = startTexture;

            scenario.startLoc.renderer.material.color = new Color(0.29f, 0.29f, 0.29f, 1f);
            scenario.endLoc.renderer.material.color = new Color(0.29f, 0.29f, 0.29f, 1f);

            bEnableFlashStartRect = false;
            bEnableFlashEndRect = false;
        }
    }

    /// <summary>
    /// Dims only the start spot to startTexture and grey and stops its flash; the end spot keeps
    /// whatever FlashRect is doing.
    /// </summary>
    public void SetStartLocRed()
    {
        Scenario scenario = Scenarios[currentScenario];
        scenario.startLoc = GameObject.Find(scenario.sStartLoc);
        

        if (scenario.startLoc)
        {
            scenario.startLoc.renderer.material.mainTexture = startTexture;
            scenario.startLoc.renderer.material.color = new Color(0.29f, 0.29f, 0.29f, 1f);
            bEnableFlashStartRect = false;

        }
    }

    /// <summary>
    /// Repeats InitScenario's Checker placement without touching anything else; if the end spot
    /// cannot be found, this throws.
    /// </summary>
    public void MoveChecker(GameMain gMain)
    {
        Scenario scenario = Scenarios[currentScenario];
        scenario.endLoc = GameObject.Find(scenario.sEndLoc);
        scenario.Checker = gMain.Chechker;
        scenario.Checker.transform.position = scenario.endLoc.transform.position;
        Vector3 locrot = scenario.endLoc.transform.rotation.eulerAngles;
        scenario.Checker.transform.rotation = Quaternion.Euler(locrot.x, -locrot.y, locrot.z);
    }

    /// <summary>
    /// isEnd false returns the start spot and true returns the end spot.
    /// Null is returned when that spot is missing.
    /// </summary>
    public GameObject GetTarget(bool isEnd)
    {
        // Both cached spots are looked up again on every call, even though only one is returned.
        Scenario scenario = Scenarios[currentScenario];
        scenario.startLoc = GameObject.Find(scenario.sStartLoc);
        scenario.endLoc = GameObject.Find(scenario.sEndLoc);
        if (!isEnd)
        {
            if (scenario.startLoc)
            {
                return scenario.startLoc;
            }
        }
        else
        {
            if (scenario.endLoc)
            {
                return scenario.endLoc;
            }
        }
        return null;
    }

    /// <summary>
    /// Flash state read by FlashRect: a flag per spot, one direction flag shared by both spots, and
    /// an alpha per spot.
    /// </summary>
    bool bEnableFlashStartRect = false;
    bool bEnableFlashEndRect = false;
    bool bAlphaUp = false;

    private float cAlpha = 1f;
    private float cAlpha1 = 1f;

    /// <summary>
    /// Each call moves the flashing spots' alpha by 0.1 toward 0 or 1, so one fade takes about ten
    /// calls. A spot that is not flashing is repainted opaque grey on every call.
    /// </summary>
    public void FlashRect()
    {
        Scenario scenario = Scenarios[currentScenario];
        scenario.startLoc = GameObject.Find(scenario.sStartLoc);
        scenario.endLoc = GameObject.Find(scenario.sEndLoc);


        if (bEnableFlashStartRect)
        {
            if (scenario.startLoc != null)
            {
                Color startClocColor = new Color(1, 1, 1, 1);
                // The colour gets the alpha from before this step; at the bottom it is clamped to
                // 0 and the direction flips.
                if (!bAlphaUp)
                {
                    startClocColor.a = cAlpha;
                    cAlpha -= 0.1f;
                    if (cAlpha < 0.0f)
                    {
                        cAlpha = 0.0f;
                        bAlphaUp = true;
                    }
                }
                else
                {
                    startClocColor.a = cAlpha;
                    cAlpha += 0.1f;
                    if (cAlpha > 1.0f)
                    {
                        cAlpha = 1.0f;
                        bAlphaUp = false;
                    }
                }

                scenario.startLoc.renderer.material.color = startClocColor;
            }
        }
        else
        {
            if (scenario.startLoc != null)
            {
                Color startClocColor = new Color(0.29f, 0.29f, 0.29f, 1f);
                startClocColor.a = 1.0f;
                scenario.startLoc.renderer.material.color = startClocColor;
            }
        }



        if (bEnableFlashEndRect)
        {
            if (scenario.endLoc != null)
            {
                Color endClocColor = new Color(1, 1, 1, 1);
                // bAlphaUp is shared, so the end spot follows the direction the start block just
                // left; with both alphas reset to 1 together, they move in step.
                if (!bAlphaUp)
                {
                    endClocColor.a = cAlpha1;
                    cAlpha1 -= 0.1f;
                    if (cAlpha1 < 0.0f)
                    {
                        cAlpha1 = 0.0f;
                        bAlphaUp = true;
                    }
                }
                else
                {
                    endClocColor.a = cAlpha1;
                    cAlpha1 += 0.1f;
                    if (cAlpha1 > 1.0f)
                    {
                        cAlpha1 = 1.0f;
                        bAlphaUp = false;
                    }
                }

                scenario.endLoc.renderer.material.color = endClocColor;
            }
        }
        else
        {
            if (scenario.endLoc != null)
            {
                Color endClocColor = new Color(0.29f, 0.29f, 0.29f, 1f);
                endClocColor.a = 1.0f;
                scenario.endLoc.renderer.material.color = endClocColor;
            }
        }

    }
}
