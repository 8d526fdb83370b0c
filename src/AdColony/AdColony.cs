/*
 * Integer-backed enums for AdColony ad orientation, zone kind, in-app purchase engagement
 * placement and user metadata. Each member's value is its declaration position, so Unknown is 0 in
 * every metadata enum.
 */
using System;
using AdColony;
using UnityEngine;

namespace AdColony
{
    public enum AdOrientationType : int
    {
        AdColonyOrientationPortrait,
        AdColonyOrientationLandscape,
        AdColonyOrientationAll
    }

    public enum AdZoneType : int
    {
        AdColonyZoneTypeInterstitial,
        AdColonyZoneTypeBanner,
        AdColonyZoneTypeNative
    }

    public enum AdsIAPEngagementType : int
    {
        AdColonyIAPEngagementEndCard,
        AdColonyIAPEngagementOverlay
    }

    public enum AdMetadataGenderType : int
    {
        Unknown,
        Male,
        Female
    }

    public enum AdMetadataMaritalStatusType : int
    {
        Unknown,
        Single,
        Married
    }

    /// <summary>
    /// Levels rise in order from GradeSchool 1 to GraduateDegree 7, with Unknown at 0.
    /// </summary>
    public enum AdMetadataEducationLevelType : int
    {
        Unknown,
        GradeSchool,
        SomeHighSchool,
        HighSchool,
        SomeCollege,
        AssociateDegree,
        BachelorDegree,
        GraduateDegree
    }
}
