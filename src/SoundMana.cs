/*
 * Plays one-shot game sounds by type: OutputSound maps each SOUND_TYPE to a scene object by name,
 * looks that object up on every call, and starts its AudioSource unless the source is already
 * playing. The class keeps no state of its own, so the sounds and their settings live on the named
 * scene objects, which must exist and be active.
 */
using UnityEngine;

public class SoundMana : MonoBehaviour {   

	// Use this for initialization
    public  void Init()
    {
	
	}

    /// <summary>
    /// Sound kinds grouped by event: address ready, club hits by club and lie, ball bounces by
    /// surface, the two QUAVEVEX target-zone sounds, and concede.
    /// </summary>
    public enum SOUND_TYPE
    {
        /// <summary>
        /// SND_NULL has no case below, so passing it plays nothing; later members number upward
        /// from 1 in order, so inserting a member shifts every later value.
        /// </summary>
        SND_NULL = 0,

        SND_ADDRESS_READY,

        /// <summary>
        /// Wood hits come in four lie variants, and each maps to its own scene object, so hits on
        /// different lies use different sources.
        /// </summary>
        SND_SHOT_WOOD_TEE,
        SND_SHOT_WOOD_FAIRWAY,
        SND_SHOT_WOOD_ROUGH,
        SND_SHOT_WOOD_BUNKER,

        SND_SHOT_IRON_TEE,
        SND_SHOT_IRON_FAIRWAY,
        SND_SHOT_IRON_ROUGH,
        SND_SHOT_IRON_BUNKER,
        /// <summary>
        /// Iron has a fifth, divot variant that wood and wedge lack.
        /// </summary>
        SND_SHOT_IRON_DIVOT,

        SND_SHOT_WEDGE_FAIRWAY,
        SND_SHOT_WEDGE_ROUGH,
        SND_SHOT_WEDGE_BUNKER,

        /// <summary>
        /// Putter hits are split by strength into hard and soft; the caller chooses which one to
        /// pass.
        /// </summary>
        SND_SHOT_PUTTER_HARD,
        SND_SHOT_PUTTER_SOFT,

        /// <summary>
        /// Bunker, hole-in, pin, leaf, branch and water bounces have one sound each, while fairway,
        /// road and rough have six numbered variants and green has three.
        /// </summary>
        SND_BALL_BOUNCE_BUNKER_1,
        /// <summary>
        /// The caller chooses the variant number; nothing here picks one at random.
        /// </summary>
        SND_BALL_BOUNCE_FAIRWAY_1,
        SND_BALL_BOUNCE_FAIRWAY_2,
        SND_BALL_BOUNCE_FAIRWAY_3,
        SND_BALL_BOUNCE_FAIRWAY_4,
        SND_BALL_BOUNCE_FAIRWAY_5,
        SND_BALL_BOUNCE_FAIRWAY_6,

        /// <summary>
        /// Fly effect sounds exist only for driver and iron.
        /// </summary>
        SND_BALL_BOUNCE_FLYEFFECT_DRIVER,
        SND_BALL_BOUNCE_FLYEFFECT_IRON,

        SND_BALL_BOUNCE_GREEN_1,
        SND_BALL_BOUNCE_GREEN_2,
        SND_BALL_BOUNCE_GREEN_3,

        SND_BALL_BOUNCE_HOLEIN_1,

        SND_BALL_BOUNCE_PIN_1,

        SND_BALL_BOUNCE_ROAD_1,
        SND_BALL_BOUNCE_ROAD_2,
        SND_BALL_BOUNCE_ROAD_3,
        SND_BALL_BOUNCE_ROAD_4,
        SND_BALL_BOUNCE_ROAD_5,
        SND_BALL_BOUNCE_ROAD_6,

        SND_BALL_BOUNCE_ROUGH_1,
        SND_BALL_BOUNCE_ROUGH_2,
        SND_BALL_BOUNCE_ROUGH_3,
        SND_BALL_BOUNCE_ROUGH_4,
        SND_BALL_BOUNCE_ROUGH_5,
        SND_BALL_BOUNCE_ROUGH_6,

        SND_BALL_BOUNCE_LEAF,
        SND_BALL_BOUNCE_BRANCH,

        SND_BALL_BOUNCE_WATER_1,

        SND_BALL_QUAVEVEX_TARGETZONE_PLANE,
        SND_BALL_QUAVEVEX_TARGETZONE_FRAME,

        /// <summary>
        /// Last member; a new member needs both an enum entry and a case, or OutputSound plays
        /// nothing for it.
        /// </summary>
        SND_STOPBALL_CONCEDE,
    }

    /// <summary>
    /// Each call does a GameObject.Find by name; Find returns only active objects, and when it
    /// returns null, the GetComponent call throws before the null check below.
    /// </summary>
    public  void OutputSound( SOUND_TYPE type )
    {
        // Stays null for SND_NULL and for any value without a case, and the check at the end turns
        // that into no sound.
        AudioSource adSrc = null;

        // Object names follow the member names in mixed case, e.g. SND_SHOT_WOOD_TEE maps to
        // Snd_Shot_Wood_Tee; renaming a scene object breaks its case.
        switch (type)
        {
            case SOUND_TYPE.SND_ADDRESS_READY:
                // The ready cue uses an object whose name differs from the member name,
                // Snd_Ready_Dingdong.
                adSrc = GameObject.Find("Snd_Ready_Dingdong").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_SHOT_WOOD_TEE:
                adSrc = GameObject.Find("Snd_Shot_Wood_Tee").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_SHOT_WOOD_FAIRWAY:
                adSrc = GameObject.Find("Snd_Shot_Wood_Fairway").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_SHOT_WOOD_ROUGH:
                adSrc = GameObject.Find("Snd_Shot_Wood_Rough").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_SHOT_WOOD_BUNKER:
                adSrc = GameObject.Find("Snd_Shot_Wood_Bunker").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_SHOT_IRON_TEE:
                adSrc = GameObject.Find("Snd_Shot_Iron_Tee").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_SHOT_IRON_FAIRWAY:
                adSrc = GameObject.Find("Snd_Shot_Iron_Fairway").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_SHOT_IRON_ROUGH:
                adSrc = GameObject.Find("Snd_Shot_Iron_Rough").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_SHOT_IRON_BUNKER:
                adSrc = GameObject.Find("Snd_Shot_Iron_Bunker").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_SHOT_IRON_DIVOT:
                adSrc = GameObject.Find("Snd_Shot_Iron_Divot").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_SHOT_WEDGE_FAIRWAY:
                adSrc = GameObject.Find("Snd_Shot_Wedge_Fairway").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_SHOT_WEDGE_ROUGH:
                adSrc = GameObject.Find("Snd_Shot_Wedge_Rough").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_SHOT_WEDGE_BUNKER:
                adSrc = GameObject.Find("Snd_Shot_Wedge_Bunker").GetComponent<AudioSource>();
                break;

            // Hard and soft putts use separate sources, so they can sound together.
            case SOUND_TYPE.SND_SHOT_PUTTER_HARD:
                adSrc = GameObject.Find("Snd_Shot_Putter_Hard").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_SHOT_PUTTER_SOFT:
                adSrc = GameObject.Find("Snd_Shot_Putter_Soft").GetComponent<AudioSource>();
                break;

            // ball bounce
            case SOUND_TYPE.SND_BALL_BOUNCE_BUNKER_1:
                // Bounce object names run BallBounce together as one word, unlike the member
                // names.
                adSrc = GameObject.Find("Snd_BallBounce_Bunker_1").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_1:
                adSrc = GameObject.Find("Snd_BallBounce_Fairway_1").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_2:
                adSrc = GameObject.Find("Snd_BallBounce_Fairway_2").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_3:
                adSrc = GameObject.Find("Snd_BallBounce_Fairway_3").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_4:
                adSrc = GameObject.Find("Snd_BallBounce_Fairway_4").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_5:
                adSrc = GameObject.Find("Snd_BallBounce_Fairway_5").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_FAIRWAY_6:
                adSrc = GameObject.Find("Snd_BallBounce_Fairway_6").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_BOUNCE_FLYEFFECT_DRIVER:
                adSrc = GameObject.Find("Snd_BallBounce_FlyEffect_Driver").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_FLYEFFECT_IRON:
                adSrc = GameObject.Find("Snd_BallBounce_FlyEffect_Iron").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_BOUNCE_GREEN_1:
                adSrc = GameObject.Find("Snd_BallBounce_Green_1").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_GREEN_2:
                adSrc = GameObject.Find("Snd_BallBounce_Green_2").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_GREEN_3:
                adSrc = GameObject.Find("Snd_BallBounce_Green_3").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_BOUNCE_HOLEIN_1:
                adSrc = GameObject.Find("Snd_BallBounce_HoleIn_1").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_BOUNCE_PIN_1:
                adSrc = GameObject.Find("Snd_BallBounce_Pin_1").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_BOUNCE_ROAD_1:
                adSrc = GameObject.Find("Snd_BallBounce_Road_1").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_ROAD_2:
                adSrc = GameObject.Find("Snd_BallBounce_Road_2").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_ROAD_3:
                adSrc = GameObject.Find("Snd_BallBounce_Road_3").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_ROAD_4:
                adSrc = GameObject.Find("Snd_BallBounce_Road_4").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_ROAD_5:
                adSrc = GameObject.Find("Snd_BallBounce_Road_5").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_ROAD_6:
                adSrc = GameObject.Find("Snd_BallBounce_Road_6").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_1:
                adSrc = GameObject.Find("Snd_BallBounce_Rough_1").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_2:
                adSrc = GameObject.Find("Snd_BallBounce_Rough_2").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_3:
                adSrc = GameObject.Find("Snd_BallBounce_Rough_3").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_4:
                adSrc = GameObject.Find("Snd_BallBounce_Rough_4").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_5:
                adSrc = GameObject.Find("Snd_BallBounce_Rough_5").GetComponent<AudioSource>();
                break;
            case SOUND_TYPE.SND_BALL_BOUNCE_ROUGH_6:
                adSrc = GameObject.Find("Snd_BallBounce_Rough_6").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_BOUNCE_LEAF:
                adSrc = GameObject.Find("Snd_BallBounce_Leaf").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_BOUNCE_BRANCH:
                adSrc = GameObject.Find("Snd_BallBounce_Branch").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_BOUNCE_WATER_1:
                // Water has a single source, so repeated splashes while it plays are dropped by
                // the isPlaying check.
                adSrc = GameObject.Find("Snd_BallBounce_Water_1").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_QUAVEVEX_TARGETZONE_PLANE:
                // Plays the object named Snd_BallBounce_Tree, which no other member uses.
                adSrc = GameObject.Find("Snd_BallBounce_Tree").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_BALL_QUAVEVEX_TARGETZONE_FRAME:
                // Shares the Snd_BallBounce_Road_2 object with SND_BALL_BOUNCE_ROAD_2, so while
                // one plays the other is skipped.
                adSrc = GameObject.Find("Snd_BallBounce_Road_2").GetComponent<AudioSource>();
                break;

            case SOUND_TYPE.SND_STOPBALL_CONCEDE:
                // Last case; with no default, unknown values leave adSrc null.
                adSrc = GameObject.Find("Snd_StopBall_Concede").GetComponent<AudioSource>();
                break;
        }

        // A source that is already playing is not restarted or layered: a second call for the same
        // type during playback does nothing, and the first sound runs to its end.
        if (adSrc != null && !adSrc.isPlaying)
        {
            // Play uses the clip, volume and mute set on the scene object, so volume or mute set
            // on that object by other components applies here.
            adSrc.Play();
        }
    }

}
