/*
 * Loads Google Mobile Ads when the scene starts and shows one of eleven interstitials when the
 * player asks for one. Start sets up the SDK, then requests a top banner, interstitial 001, a
 * rewarded video and interstitials 002 to 011, each with an empty AdRequest. Every frame Update
 * reads publicidad() from jugador's PlayerController. A value from 1 to 11 picks the matching
 * intersticialShow method, which shows that interstitial only if it has finished loading. anular
 * then runs whether or not anything was shown.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class AdModsScript : MonoBehaviour
{
  

  /// <summary>
  /// Object whose PlayerController Update polls every frame for the publicidad() ad code.
  /// </summary>
  public GameObject jugador;

    /// <summary>
    /// Copy of the latest publicidad() value, overwritten at the start of each Update.
    /// </summary>
    public int valorcillo;

 

    public int numeroPublicidad=1;


    /// <summary>
    /// Banner that RequestBanner creates at the top of the screen and loads.
    /// </summary>
    public BannerView bannerView;
 
    /// <summary>
    /// Set by RequestRewardBasedVideo to the shared RewardBasedVideoAd.Instance.
    /// </summary>
    public RewardBasedVideoAd rewardBasedVideo;


    /// <summary>
    /// Interstitial for code 1, built by RequestInterstitial and shown by intersticialShow001.
    /// </summary>
    public InterstitialAd interstitial;

    /// <summary>
    /// Shared by RequestInterstitial and RequestRewardBasedVideo, which both overwrite it, so after
    /// Start it holds the rewarded video's request.
    /// </summary>
    public AdRequest request;

    /// <summary>
    /// Assigned just before use by RequestBanner, RequestInterstitial and RequestRewardBasedVideo
    /// in turn, so after Start it holds the rewarded video's id.
    /// </summary>
    public string adUnitId;

    public int variablePublicidad;

    public int bandera;

    /// <summary>
    /// Interstitials 002 to 011 each have their own ad, request and unit id, set by the matching
    /// RequestInterstitialNNN and shown for codes 2 to 11.
    /// </summary>
    public InterstitialAd interstitial002;

    public AdRequest request002;

    public string adUnitId002;



    public InterstitialAd interstitial003;

    public AdRequest request003;

    public string adUnitId003;


    public InterstitialAd interstitial004;

    public AdRequest request004;

    public string adUnitId004;

    public InterstitialAd interstitial005;

    public AdRequest request005;

    public string adUnitId005;

    public InterstitialAd interstitial006;

    public AdRequest request006;

    public string adUnitId006;

    public InterstitialAd interstitial007;

    public AdRequest request007;

    public string adUnitId007;

    public InterstitialAd interstitial008;

    public AdRequest request008;

    public string adUnitId008;

    public InterstitialAd interstitial009;

    public AdRequest request009;

    public string adUnitId009;

    public InterstitialAd interstitial010;

    public AdRequest request010;

    public string adUnitId010;

    public InterstitialAd interstitial011;

    public AdRequest request011;

    public string adUnitId011;

    /// <summary>
    /// MobileAds.Initialize comes first so the SDK is set up before any load call; each ad is
    /// requested only once, here.
    /// </summary>
    private void Start()
    {  
      string APP_ID = "YOUR_ADMOB_APP_ID";
  MobileAds.Initialize(APP_ID);
  RequestBanner();
  RequestInterstitial();
  RequestRewardBasedVideo();
  RequestInterstitial002();
  RequestInterstitial003(); RequestInterstitial004(); 
  RequestInterstitial005(); RequestInterstitial006();
  RequestInterstitial007(); RequestInterstitial008();
  RequestInterstitial009(); RequestInterstitial010();
  RequestInterstitial011();

    }

    /// <summary>
    /// A code from 1 to 11 picks the interstitial with the same number, and any other value, such
    /// as 0, does nothing. Example: publicidad() returns 3, so intersticialShow003 shows
    /// interstitial003 if IsLoaded is true, and anular runs either way. Each if re-reads
    /// publicidad(), so the later checks in the same frame see whatever anular changed.
    /// </summary>
    public void Update()
    {
      
          valorcillo=jugador.GetComponent<PlayerController>().publicidad();

       

    if (jugador.GetComponent<PlayerController>().publicidad()==1){
            intersticialShow001();
            anular();
    }

     if(jugador.GetComponent<PlayerController>().publicidad()==2){
          intersticialShow002();
            anular();
    }


      if(jugador.GetComponent<PlayerController>().publicidad()==3){
          intersticialShow003();
            anular();
    }

    if (jugador.GetComponent<PlayerController>().publicidad()==4){
        intersticialShow004();
            anular();
    }

     if(jugador.GetComponent<PlayerController>().publicidad()==5){
          intersticialShow005();
            anular();
    }


      if(jugador.GetComponent<PlayerController>().publicidad()==6){
          intersticialShow006();
            anular();
    }

      if(jugador.GetComponent<PlayerController>().publicidad()==7){
          intersticialShow007();
            anular();
    }

      if(jugador.GetComponent<PlayerController>().publicidad()==8){
          intersticialShow008();
            anular();
    }

      if(jugador.GetComponent<PlayerController>().publicidad()==9){
          intersticialShow009();
            anular();
    }

      if(jugador.GetComponent<PlayerController>().publicidad()==10){
          intersticialShow010();
            anular();
    }

      if(jugador.GetComponent<PlayerController>().publicidad()==11){
          intersticialShow011();
            anular();
    }


    }

    /// <summary>
    /// Calls AnularPublicidad on the PlayerController of the object found by the Player tag, looked
    /// up on every call rather than taken from jugador.
    /// </summary>
    public void anular(){
        
        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().AnularPublicidad();
    }

    

/// <summary>
/// Shows interstitial 001 only once it has finished loading; otherwise the call does nothing. The
/// other intersticialShowNNN methods follow the same pattern for their own ads.
/// </summary>
public void intersticialShow001()
     {
            if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
     }

     public void intersticialShow002()
     {
            if (interstitial002.IsLoaded())
        {
            interstitial002.Show();
        }
     }

public void intersticialShow003()
     {
            if (interstitial003.IsLoaded())
        {
            interstitial003.Show();
        }
     }
     public void intersticialShow004()
     {
            if (interstitial004.IsLoaded())
        {
        
            interstitial004.Show();
        }
     }
     public void intersticialShow005()
     {
            if (interstitial005.IsLoaded())
        {
            
            interstitial005.Show();
        }
     }
     public void intersticialShow006()
     {
            if (interstitial006.IsLoaded())
        {
            
            interstitial006.Show();
        }
     }
      public void intersticialShow007()
     {
            if (interstitial007.IsLoaded())
        {
            
            interstitial007.Show();
        }
     }
      public void intersticialShow008()
     {
            if (interstitial008.IsLoaded())
        {
            
            interstitial008.Show();
        }
     }
      public void intersticialShow009()
     {
            if (interstitial009.IsLoaded())
        {
            
            interstitial009.Show();
        }
     }
      public void intersticialShow010()
     {
            if (interstitial010.IsLoaded())
        {
            
            interstitial010.Show();
        }
     }
      public void intersticialShow011()
     {
            if (interstitial011.IsLoaded())
        {
            
            interstitial011.Show();
        }
     }
    /// <summary>
    /// Not reached from Update; shows the rewarded video only when IsLoaded is true.
    /// </summary>
    public void VideoShow()
     {
         if (rewardBasedVideo.IsLoaded()) {
         rewardBasedVideo.Show();
      }
     }

    /// <summary>
    /// The empty request is kept in a local, so the shared request field is left as it was.
    /// </summary>
    public void RequestBanner()
    {
        adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);


    }

    /// <summary>
    /// Loads interstitial 001 with a new empty request stored in the shared request field; IsLoaded
    /// stays false until that load completes.
    /// </summary>
    public void RequestInterstitial()
     {
        adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID_001";
     
// Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        // Create an empty ad request.
        request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
     }


     /// <summary>
     /// Same steps as RequestInterstitial, but with its own fields, so it leaves the shared
     /// adUnitId and request alone; 003 to 011 repeat this pattern.
     /// </summary>
     public void RequestInterstitial002()
     {
        adUnitId002 = "YOUR_INTERSTITIAL_AD_UNIT_ID_002";
     
// Initialize an InterstitialAd.
        this.interstitial002 = new InterstitialAd(adUnitId002);
        // Create an empty ad request.
        request002 = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial002.LoadAd(request002);
     }



     public void RequestInterstitial003()
     {
        adUnitId003 = "YOUR_INTERSTITIAL_AD_UNIT_ID_003";
     
// Initialize an InterstitialAd.
        this.interstitial003 = new InterstitialAd(adUnitId003);
        // Create an empty ad request.
        request003 = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial003.LoadAd(request003);
     }

      public void RequestInterstitial004()
     {
        adUnitId004 = "YOUR_INTERSTITIAL_AD_UNIT_ID_004";
     
// Initialize an InterstitialAd.
        this.interstitial004 = new InterstitialAd(adUnitId004);
        // Create an empty ad request.
        request004 = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial004.LoadAd(request004);
     }


        public void RequestInterstitial005()
     {
        adUnitId005 = "YOUR_INTERSTITIAL_AD_UNIT_ID_005";
     
// Initialize an InterstitialAd.
        this.interstitial005 = new InterstitialAd(adUnitId005);
        // Create an empty ad request.
        request005 = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial005.LoadAd(request005);
     }


      public void RequestInterstitial006()
     {
        adUnitId006 = "YOUR_INTERSTITIAL_AD_UNIT_ID_006";
     
// Initialize an InterstitialAd.
        this.interstitial006 = new InterstitialAd(adUnitId006);
        // Create an empty ad request.
        request006 = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial006.LoadAd(request006);
     }

      public void RequestInterstitial007()
     {
        adUnitId007 = "YOUR_INTERSTITIAL_AD_UNIT_ID_007";
     
// Initialize an InterstitialAd.
        this.interstitial007 = new InterstitialAd(adUnitId007);
        // Create an empty ad request.
        request007 = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial007.LoadAd(request007);
     }

      public void RequestInterstitial008()
     {
        adUnitId008 = "YOUR_INTERSTITIAL_AD_UNIT_ID_008";
     
// Initialize an InterstitialAd.
        this.interstitial008 = new InterstitialAd(adUnitId008);
        // Create an empty ad request.
        request008 = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial008.LoadAd(request008);
     }

      public void RequestInterstitial009()
     {
        adUnitId009 = "YOUR_INTERSTITIAL_AD_UNIT_ID_009";
     
// Initialize an InterstitialAd.
        this.interstitial009 = new InterstitialAd(adUnitId009);
        // Create an empty ad request.
        request009 = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial009.LoadAd(request009);
     }

      public void RequestInterstitial010()
     {
        adUnitId010 = "YOUR_INTERSTITIAL_AD_UNIT_ID_010";
     
// Initialize an InterstitialAd.
        this.interstitial010 = new InterstitialAd(adUnitId010);
        // Create an empty ad request.
        request010 = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial010.LoadAd(request010);
     }

      public void RequestInterstitial011()
     {
        adUnitId011 = "YOUR_INTERSTITIAL_AD_UNIT_ID_011";
     
// Initialize an InterstitialAd.
        this.interstitial011 = new InterstitialAd(adUnitId011);
        // Create an empty ad request.
        request011 = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        this.interstitial011.LoadAd(request011);
     }



    /// <summary>
    /// Unlike the interstitials, the unit id goes to LoadAd on the singleton rather than to a
    /// constructor, and adUnitId and request are overwritten on the way.
    /// </summary>
    public void RequestRewardBasedVideo()

    {
        adUnitId = "ca-app-pub-3940256099942544/5224354917";

            rewardBasedVideo = RewardBasedVideoAd.Instance;
            request = new AdRequest.Builder().Build();

            // Load the rewarded video ad with the request.
        rewardBasedVideo.LoadAd(request, adUnitId);
          }
}
