/*
 * Keeps a garden of pots in PlayerPrefs as JSON and rebuilds it on load. On first run there is no
 * save, so Awake builds default data: three idle trees, plus a dog setup through ManagerBuy. Awake
 * then parses the saved or default data with ParseJson, spawns one pot prefab per saved tree at
 * the matching child of tranPlants, and restores level and experience. AddPot spawns more pots in
 * the next free slot. SavePot reads back every pot in lsPots and writes the result with the
 * current time.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class LoadAndSave : MonoBehaviour
{
    public Transform tranPlants;
    public GameObject prePot;

    public Transform tranPlacePlant;

    public Sprite[] spriteFront;
    public Sprite[] spriteBehind;

    /// <summary>
    /// Number of filled slots, which is also the index of the next free child of tranPlants.
    /// </summary>
    private int numberTreeCurrent;
    /// <summary>
    /// Pots in slot order; SavePot writes each pot's list position as its idPot.
    /// </summary>
    private List<GameObject> lsPots;

    public CanvasController canvasController;

    private void Awake()
    {
        lsPots = new List<GameObject>();
        string data = PlayerPrefs.GetString("dataGame");

        // Default data is turned into JSON so it goes through the same ParseJson path as a real
        // save.
        if (PlayerPrefs.GetString("dataGame", string.Empty) == string.Empty) //SetUp
        {
            ManagerBuy.Instance.SetDogPlay(TypeDog.Dog2, 2);
            List<DataTree> tree = new List<DataTree>();
            tree.Add(new DataTree(0, 0, 0, 1, TypeTree.Idle));
            tree.Add(new DataTree(1, 0, 0, 1, TypeTree.Idle));
            tree.Add(new DataTree(2, 0, 0, 1, TypeTree.Idle));

            DataGame dataInit = new DataGame(tree, DateTime.Now, 0, 0);
            data = JsonMapper.ToJson(dataInit);
        }

        DataGame parseData = ParseJson(data);

        // This single exit time is passed to every pot's Init.
        DateTime timeExit = parseData.timeExitGame;
        GameObject gPot = null;
        int potID, scale, timePast;
        TypeTree typeTree;
        numberTreeCurrent = parseData.dataTrees.Count;

        for (int i = 0; i < numberTreeCurrent; i++)
        {
            gPot =
                Instantiate(prePot, tranPlants.GetChild(i).position, Quaternion.identity)
                    as GameObject; //Instantiate Tree

            // typePot indexes both sprite arrays, so it must be smaller than each array's length.
            potID = parseData.dataTrees[i].typePot;
            timePast = parseData.dataTrees[i].timePast;
            scale = parseData.dataTrees[i].timeScale;
            typeTree = parseData.dataTrees[i].typeTree;

            gPot.GetComponent<Pot>().Init(spriteFront[potID], spriteBehind[potID], potID, timePast, scale, timeExit,
                typeTree);
            lsPots.Add(gPot);
        }

        canvasController.SetExperienceAndLevel(parseData.levelGame, parseData.exp);
        // Moves the place marker to the slot after the last pot; with three trees this is child 3,
        // so tranPlants needs one more child than there are saved trees.
        tranPlacePlant.position = tranPlants.GetChild(parseData.dataTrees.Count).position;
    }

    public DataGame ParseJson(string data)
    {
        List<DataTree> dataTrees = new List<DataTree>();

        JsonData jsonParseData = JsonMapper.ToObject(data);

        //Data Trees
        JsonData jsonDataTree = jsonParseData["dataTrees"];

        for (int i = 0; i < jsonDataTree.Count; i++)
        {
            // Every field is read through ToString and int.Parse; typeTree is stored as an integer
            // and cast back to the enum.
            dataTrees.Add(new DataTree(int.Parse(jsonDataTree[i]["idPot"].ToString()),
                int.Parse(jsonDataTree[i]["typePot"].ToString()),
                int.Parse(jsonDataTree[i]["timePast"].ToString()),
                int.Parse(jsonDataTree[i]["timeScale"].ToString()),
                (TypeTree) (int.Parse(jsonDataTree[i]["typeTree"].ToString()))));
        }

        int levelGame = int.Parse(jsonParseData["levelGame"].ToString());
        int exp = int.Parse(jsonParseData["exp"].ToString());

        // Parsed with the invariant culture, so the saved time text does not depend on the device
        // locale.
        DataGame dataGame = new DataGame(dataTrees, Convert.ToDateTime(jsonParseData["timeExitGame"].ToString(), System.Globalization.CultureInfo.InvariantCulture),
            levelGame, exp);
        return dataGame;
    }

    public void AddPot()
    {
        // Post-increment: with 3 pots, the new pot spawns at child 3 and the marker moves to child
        // 4.
        GameObject gPot = Instantiate(prePot, tranPlants.GetChild(numberTreeCurrent++).position, Quaternion.identity)
            as GameObject;
        tranPlacePlant.position = tranPlants.GetChild(numberTreeCurrent).position;
        lsPots.Add(gPot);
    }

    public void SavePot()
    {
        List<DataTree> dataTrees = new List<DataTree>();

        Pot pot = null;
        int potID, scale, timePast;
        TypeTree typeTree;
        for (int i = 0; i < lsPots.Count; i++)
        {
            pot = lsPots[i].GetComponent<Pot>();
            potID = pot.GetPotCurrent();
            scale = pot.GetTimeScale();
            timePast = pot.GetTimePast();
            typeTree = pot.GetTypeTree();

            // Ids are renumbered 0 to n-1 from list order.
            DataTree dataTree = new DataTree(i, potID, timePast, scale, typeTree);
            dataTrees.Add(dataTree);
        }

        int levelCurrent = canvasController.GetLevelCurrent();
        int exp = canvasController.GetExperience();
        // The current time becomes the exit time that the next Awake hands to each pot.
        DataGame data = new DataGame(dataTrees, DateTime.Now, levelCurrent, exp);

        PlayerPrefs.SetString("dataGame", JsonMapper.ToJson(data));
    }
}
