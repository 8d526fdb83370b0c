/*
 * Banner ad sizes, valued 0 for BANNER through 4 for SMART_BANNER.
 */
using UnityEngine;

public enum BannerType { BANNER, MEDIUM_RECTANGLE, IAB_BANNER, LEADERBOARD, SMART_BANNER};
