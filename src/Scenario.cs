/*
 * Plain data for one scenario: AddScenario fills the name and count fields, and LevelDescriptor
 * resolves the scene objects from those names and counts finished turns up to turnNumber.
 */
using UnityEngine;

public class Scenario
{
    public GameObject startLoc = null;
    public GameObject endLoc = null;
    public GameObject potkocsi = null;
    public GameObject Szallitmany = null;
    public GameObject Checker = null;

    public int turnNumber;
    public int finishedTurn;

    public string sStartLoc;
    public string sEndLoc;
    public string sPotkocsi;
    public string sSzallitmany;
    public string sChecker;
    public int iMaxCargoNum;
    public string sActual_cargo_start;
    public string sActual_cargo_end;
    public string sActual_cargo;
    public bool bFirstJoin;
}
