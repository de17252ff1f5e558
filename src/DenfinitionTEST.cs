/*
 * Holds two nested enums: the names of Firebase analytics events and the parameter keys sent with
 * them. The class declares nothing else, so it only groups the two enums.
 */
using UnityEngine;

public class DenfinitionTEST
{
    /// <summary>
    /// Members are lower snake case. If a member's ToString() text is used as the logged event
    /// name, renaming the member changes the name that is reported.
    /// </summary>
    public enum FireBaseEvent
    {
        //system
        start_session,
        end_session,

        level_start,
        level_end,

        ad_video_show, ad_video, ad_video_finish,
        ad_inter, ad_inter_finish,

        //check_point battle
        check_point_01,
        check_point_02,
        check_point_03,
        check_point_04,
        check_point_05,
        check_point_06,
        check_point_07,
        check_point_08,
        check_point_09,
        check_point_10,
        check_point_11,
        check_point_12,
        check_point_13,
        check_point_14,
        check_point_15,

        weapon_purchase, weapon_unlock,

        skin_weapon_unlock,
        skin_char_unlock,

        play_zombie_end,
        play_survival_end,
        play_battle_end,


        /// <summary>
        /// Each offer popup pairs a show event with its click events. The skin and revive offers
        /// split the click into an ads event and a gold event.
        /// </summary>
        show_skin_offer, show_skin_offer_click_ads, show_skin_offer_click_gold,

        show_skin_weapon_offer, show_skin_weapon_offer_click,

        show_survival_revive, show_survival_revive_click_ads, show_survival_revive_click_gold,
        show_zombie_revive, show_zombie_revive_click_ads, show_zombie_revive_click_gold,

        show_earning_offer, show_earning_offer_click,

        show_x3_survival, show_x3_survival_click,
        show_x3_battle, show_x3_battle_click,
        show_x3_zombie, show_x3_zombie_click,

        show_avatar_ads_click,

        eco_gold_earned,
        eco_gold_spent,

        show_ability_offer,
        show_ability_offer_click,
        show_ability_offer_change,

        play_survival_unlock_map2,
        play_survival_unlock_map3,

        zombie_upgrade,

        click_share,
        buy_iap,
        first_play_zombie,
        first_back_home,
        click_first_play_zombie,

        unlock_zombie_city_by_ads,
    }

    public enum FireBaseParams
    {
        //start_session
        play_time,
        play_time_session,

        //level
        mode, material, weapon,
        skin, top, amount_kill, type,
        rank_user, gold, result, revive,

        //ads
        day, amount,

        //eco
        source,
        spent_for,

        //time
        time_stamp,

        /// <summary>
        /// The keys from here on fall under no group heading.
        /// </summary>
        ability,
        map,
        level,
        time
    }
}
