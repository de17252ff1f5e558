/*
 * Lists object ids in grouped blocks: animals, houses, statues, fly items, a randomize set, two
 * more statues, and newer animals. Values are implicit and run in sequence from NONE at 0, so
 * inserting a member anywhere shifts every later value.
 */
using System;
using UnityEngine;

[Serializable]
public enum ID
{
    NONE,
    // Animal
    Animal_Chicken, Animal_Pig , Animal_Crab, Animal_Bat, Animal_Dog
    , Animal_Fish, Animal_Frog, Animal_Deer, Animal_Beaver, Animal_Bee,
    Animal_Macaw, Animal_Snail, Animal_TRex, Animal_Turtle, Animal_Squirrel,

    //House
    House_1, House_2, House_3, House_4, House_5, House_6, House_7, House_8, House_9,

    //Statue
    Statue_1, Statue_2, Statue_3, Statue_4, Statue_5, Statue_6, Statue_7, Statue_8, Statue_9,

    //Fly
    Fly_1, Fly_2, Fly_3, Fly_4, Fly_5, Fly_6, Fly_7, Fly_8, Fly_9,

    //Randomize
    Animal_RFE_Wolf, Animal_RFE_Pig, Animal_RFE_Ostrich, Animal_RFE_Penguin,
    Ostrich_RFE_Elk, Ostrich_RFE_Spider, Ostrich_RFE_Scorpion, Ostrich_RFE_Bee, Ostrich_RFE_Beaver,

    /// <summary>
    /// Statue_10 and Statue_11 come after the randomize block, so statue ids do not form one
    /// contiguous range.
    /// </summary>
    Statue_10, Statue_11,

    // New
    Animal_Chicken_Other, Animal_Imposter, Animal_Fox, Animal_Emoji,
    Animal_MadBull, Animal_Cackatoo, Animal_Robot,
    Animal_CatGreen, Animal_Dog_2, Animal_IronMan, Animal_Snoopy,
    Animal_StupidTrex, Animal_WarsTank, Animal_Watermelon,
}
