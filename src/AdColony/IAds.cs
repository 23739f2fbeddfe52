	using System;
using UnityEngine;

namespace AdColony {
    /// <summary>
    /// Platform ad operations: configure with zone ids, request, show, cancel and destroy
    /// interstitials, plus metadata and purchase logging.
    /// </summary>
    public interface IAds {
        /// <summary>
        /// Configure the library using the specified application identifier and zone identifiers.
        /// </summary>
        /// <param name="appId">Application identifier.</param>
        /// <param name="zoneIds">Zone identifiers.</param>
        void Configure(string appId, AppOptions options, params string[] zoneIds);

        /// <summary>
        /// Returns the SDK version.
        /// </summary>
        /// <returns>The SD kV ersion.</returns>
        string GetSDKVersion();

        /// <summary>
        /// Request an interstitial advertisement corresponding to the zone identifier.
        /// </summary>
        /// <param name="zoneId">Zone identifier.</param>
        void RequestInterstitialAd(string zoneId, AdOptions adOptions);


        /// <summary>
        /// Gets the zone object for the given zone id.
        /// </summary>
        Zone GetZone(string zoneId);

        /// <summary>
        /// Returns the ADC SDK User ID.
        /// </summary>
        string GetUserID();

        /// <summary>
        /// Set app options to update the metadata. This should be set before you request an ad.
        /// </summary>
        /// <returns>The Metadata object</returns>
        void SetAppOptions(AppOptions options);

        /// <summary>
        /// Returns the metadata set in SDK.
        /// </summary>
        /// <returns>The Metadata object</returns>
        AppOptions GetAppOptions();

        /// <summary>
        /// Send data to the AdColony SDK providing key/value pair
        /// </summary>
        /// <param name="type">Possibly values include "level_up", "action" or any custom action</param>
        /// <param name="content">Dictionary of parameters.  ZG6 looks for "fight" key</param>
        void SendCustomMessage(String type, String content);


        /// <summary>
        /// Log an in-app purchase: Optional method of tracking in-game purchases for engagement metrics.
        /// </summary>
        /// <param name="transactionId">A unique String identifier of the transaction. This id allow the backend system 
        /// to de-duplicate reported completed purchases and ensure that completed purchases are only counted once.
        /// <param name="productId"> A String identifier of the product in the store.
        /// <param name="purchasePriceMicro"> The price of the product in micro units of currency. For example $2.99 would be 2990000.
        /// <param name="currencyCode"> A String of the currency code. For example USD, CAD or JPY.
        void LogInAppPurchase(string transactionId, string productId, int purchasePriceMicro, string currencyCode);

        /// <summary>
        /// Shows an interstitial ad that was requested earlier.
        /// </summary>
        void ShowAd(InterstitialAd ad);

        /// <summary>
        /// Cancels the given interstitial.
        /// </summary>
        void CancelAd(InterstitialAd ad);

        /// <summary>
        /// Destroys an ad by its string id, not by the object.
        /// </summary>
        void DestroyAd(String id);

    }

    /// <summary>
    /// AdColony orientation types.
    /// </summary>
    public enum AdOrientationType
    {
        /// <summary>
        /// Configure the app for portrait orientation.
        /// </summary>
        AdColonyOrientationPortrait,

        /// <summary>
        /// Configure the app for landscape orientation.
        /// </summary>
        AdColonyOrientationLandscape,

        /// <summary>
        /// Configure the app for portrait and landscape orientation.
        /// </summary>
        AdColonyOrientationAll,
    };


    /// <summary>
    /// AdColony zone type.
    /// </summary>
    public enum AdZoneType {
        /// <summary>
        /// Specify the zone is configured for video advertisements.
        /// </summary>
        AdColonyZoneTypeInterstitial,

        /// <summary>
        /// Specify the zone is configured for banner advertisements.
        /// </summary>
        AdColonyZoneTypeBanner,

        /// <summary>
        /// Specify the zone is configured for native advertisements.
        /// </summary>
        AdColonyZoneTypeNative
    };

    /// <summary>
    /// Ad metadata gender type.
    /// </summary>
    public enum AdMetadataGenderType {
        /// <summary>
        /// The gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The gender is male.
        /// </summary>
        Male,

        /// <summary>
        /// The gender is female.
        /// </summary>
        Female,
    };


    /// <summary>
    /// Ad metadata education level type.
    /// </summary>
    public enum AdMetadataEducationLevelType {
        /// <summary>
        /// The education level is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The education level is grade school.
        /// </summary>
        GradeSchool,

        /// <summary>
        /// The education level is some high school.
        /// </summary>
        SomeHighSchool,

        /// <summary>
        /// The education level is high school.
        /// </summary>
        HighSchool,

        /// <summary>
        /// The education level is some college.
        /// </summary>
        SomeCollege,

        /// <summary>
        /// The education level is an associates degree.
        /// </summary>
        AssociateDegree,

        /// <summary>
        /// The education level is a bachelors degree.
        /// </summary>
        BachelorDegree,

        /// <summary>
        /// The education level is a graduate degree.
        /// </summary>
        GraduateDegree,
    };


    /// <summary>
    /// Ad metadata martial status type.
    /// </summary>
    public enum AdMetadataMaritalStatusType {
        /// <summary>
        /// The martial status is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The martial status is single.
        /// </summary>
        Single,

        /// <summary>
        /// The martial status is married.
        /// </summary>
        Married,
    };

    /// <summary>
    /// AdColony presentation style.
    /// </summary>
    public enum AdsIAPEngagementType {
        /// <summary>
        /// Display a non-interruptive notification at the end of the ad experience.
        /// </summary>
        AdColonyIAPEngagementEndCard,
        /// <summary>
        /// Presents a non-interruptive notification over the location of a touch if it occurs inside an active ad's bounds. Only display if touch occurs inside an active ad's clickable area.
        /// </summary>
        AdColonyIAPEngagementOverlay
    };



    /// <summary>
    ///  Push notification types.
    /// </summary>
    [Flags]
    public enum PubServicesPushNotificationType {
        /// <summary>
        /// Push notifications are disabled.
        /// </summary>
        None = 0,

        /// <summary>
        /// Allow recieving notification badges.
        /// </summary>
        Badge  = 1 << 0,
        
        /// <summary>
        /// Allow recieving notifications with sounds.
        /// </summary>
        Sound  = 1 << 1,
        
        /// <summary>
        /// Allow recieving notification dialog boxes.
        /// </summary>
        Alert  = 1 << 2,
    };

    /// <summary>
    /// User online status.
    /// </summary>
    public enum PubServicesStatusType {
        /// <summary>
        /// The current status is not known.
        /// </summary>
        Unknown,

        /// <summary>
        /// Unable to communicate with AdColony services
        /// </summary>
        Unavailable,

        /// <summary>
        /// Connecting to AdColony services.
        /// </summary>
        Connecting,

        /// <summary>
        /// User is connected and online and can receieve push notifications.
        /// </summary>
        Available,

        /// <summary>
        /// User is connected and online but maintenance mode is active.
        /// </summary>
        Invisible,

        /// <summary>
        /// In-app messages are disabled.
        /// </summary>
        Maintenance,

        /// <summary>
        /// Currently offline due to an error
        /// </summary>
        Disabled,

        /// <summary>
        ///  Device is currently banned from receiving notifications and in-app messages.  This can occur when a user
        /// hits 100% CTR (impossible event) or through an explicit ban of the device.
        /// </summary>
        Banned
    };

    /// <summary>
    ///  In-App message notification types.
    /// </summary>
    [Flags]
    public enum PubServicesNotificationType {
        /// <summary>
        /// Notifications are disabled.
        /// </summary>
        None = 0,

        /// <summary>
        /// Allow receiving toast-style notification message.
        /// </summary>
        Toast = 1 << 0,

        /// <summary>
        /// Allow receiving modal-style notification message.
        /// </summary>
        Modal = 1 << 1,
    }
}
