using System;
using System.Globalization;
using GameHost;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Game.Tests.GameRun;

namespace Game.Tests
{
    /// <summary>
    /// The swing sensor from the start: the driving range (main menu → Click_DrivingRange) connects
    /// the phone stand-in's sensor through its dialog; swings come from the sensor (Phone.Swing), from
    /// the host as the plugin's UnitySendMessage would send them, or from the sensor's simulator mode,
    /// which the main menu's sensor-parameter panel sets.
    /// </summary>
    public class SensorTests : IDisposable
    {
        GameRun _run;

        public void Dispose()
        {
            _run?.Dispose();
        }

        static string Edit(string name) { return GameObject.Find(name).GetComponent<InputField>().text; }

        void ReachMainMenu()
        {
            _run = new GameRun();
            UnityEngine.Random.InitState(5);
            _run.ReachMainMenu();
        }

        /// <summary>From the main menu to the range, the ball ready on the tee.</summary>
        void EnterRange()
        {
            _run.Do("call MainMenu Click_DrivingRange");
            Assert.True(_run.RunUntil(() => Engine.CurrentScene == "DrivingRange", 6f));
            Assert.True(_run.RunUntil(() => GameRun.Active("Terrain") && Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 10f));
        }

        /// <summary>The sensor is linked and its ready step shows the ball-ready mark.</summary>
        bool UntilSensorReady() { return _run.RunUntil(() => Phone.SensorConnected && GameRun.Active("BallReadyMark_O_On"), 5f); }

        bool UntilStopped() { return _run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_SHOW_SHOT_RESULT, 30f); }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void DialogConnectsShowsTheBatteryAndGivesTheTouchShotBackWhenTheLinkEnds()
        {
            ReachMainMenu();
            EnterRange();

            // The link comes up: connected text, the battery's top band, no touch shot; the dialog
            // closes 2 s later.
            Assert.True(_run.RunUntil(() => GameRun.TextOf("ConnectSensor_Msg") == Text(185), 5f));
            Assert.True(GameRun.Active("ConnectSensor_Disconnect") && !GameRun.Active("ConnectSensor_Retry"));
            Assert.Equal("87%", GameRun.TextOf("m_comSensorBatteryValueText"));
            Assert.True(GameRun.Active("m_comSensorBattery1_UI"));
            Assert.False(GameRun.Active("TouchShotUI"));
            Assert.True(_run.RunUntil(() => !GameRun.Active("ConnectSensor"), 2.5f));
            Phone.SensorBatteryLevel = 35;
            _run.Run(0.1f);
            Assert.Equal("35%", GameRun.TextOf("m_comSensorBatteryValueText"));
            Assert.True(GameRun.Active("m_comSensorBattery4_UI") && !GameRun.Active("m_comSensorBattery1_UI"));

            // The in-game button reopens the dialog; Disconnect brings the touch shot back.
            _run.Do("call Canvas Click_ShowSensorManaWindow");
            _run.Do("call ConnectSensor DisconnectSensor");
            Assert.Equal(Text(184), GameRun.TextOf("ConnectSensor_Msg"));
            Assert.True(GameRun.Active("ConnectSensor_Retry") && !GameRun.Active("ConnectSensor_Disconnect"));
            Assert.False(GameRun.Active("m_comSensorBatteryRoot"));
            Assert.True(GameRun.Active("TouchShotUI"));
            Assert.True(_run.RunUntil(() => Phone.SensorStatus == 9, 1f));

            // Retry links again; when the link drops the dialog says so and the touch shot returns.
            _run.Do("call ConnectSensor ReConnectSensor_Tittle");
            Assert.True(UntilSensorReady());
            Assert.False(GameRun.Active("TouchShotUI"));
            Assert.True(_run.RunUntil(() => !GameRun.Active("ConnectSensor"), 2.5f));
            Phone.LoseSensor();
            Assert.True(_run.RunUntil(() => GameRun.TextOf("ConnectSensor_Msg") == Text(198), 1f));
            Assert.True(GameRun.Active("ConnectSensor_Retry") && GameRun.Active("TouchShotUI"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void SensorSwingFliesWithThePracticeOrRealClubAdjustments()
        {
            ReachMainMenu();
            EnterRange();
            Assert.True(UntilSensorReady());

            // A driver swing with the practice club (the default): the launch angle gains the
            // driver's 1 degree; the side spin loses 600 and 50 a unit of speed over 50 (the ball
            // then flips it and an amateur keeps 85 %); the speed is cut to 95 %.
            Assert.True(Phone.Swing(60f, 13.5f, 0.5f, 2700f, 150f));
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_CARRY_BALL, 2f));
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_RUN_BALL, 15f));
            Assert.True(UntilStopped());
            Assert.True(Parts.GetUser_Pointer().GetCurrentPlayerCarryDist() > 150f);
            Assert.Equal("[ 1 ]", GameRun.TextOf("DRMode_Statistics_Driver_ShoutCount"));
            Assert.Equal("14.5", GameRun.TextOf("DRMode_Statistics_Driver_Last_LaunchAngle"));
            Assert.Equal("◀807.5", GameRun.TextOf("DRMode_Statistics_Driver_Last_SideSpin"));
            float practiceSpeed = float.Parse(GameRun.TextOf("DRMode_Statistics_Driver_Last_BallSpeed"), CultureInfo.InvariantCulture);

            // The same swing with the real club, sent as the plugin's callback: side spin less 1200, full speed.
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 15f));
            _run.Do("call Canvas Click_ShowSensorManaWindow");
            _run.Do("call ConnectSensor SetUseGolfClubType_Real");
            _run.Do("call Canvas OnClick_Close");
            _run.Do("call TittleAndroidPlugin OnRecvTittleSwingData " + Phone.SwingLine(60f, 13.5f, 0.5f, 2700f, 150f));
            Assert.True(UntilStopped());
            Assert.Equal("[ 2 ]", GameRun.TextOf("DRMode_Statistics_Driver_ShoutCount"));
            Assert.Equal("◀892.5", GameRun.TextOf("DRMode_Statistics_Driver_Last_SideSpin"));
            float realSpeed = float.Parse(GameRun.TextOf("DRMode_Statistics_Driver_Last_BallSpeed"), CultureInfo.InvariantCulture);
            Assert.InRange(practiceSpeed / realSpeed, 0.945f, 0.955f);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ClubChangeSendsTheClubWithItsOffsetsAndReady()
        {
            ReachMainMenu();
            EnterRange();
            Assert.True(UntilSensorReady());
            Assert.Equal("Driver", Phone.SensorClub);
            Assert.Equal((-150, 100, 16f, 1000, 2200), Phone.SensorSwingDetectOffset);

            // In the iron drill, once the ready mark has gone (after 5 s), the pitching wedge goes
            // to the sensor with its offsets, and its ready brings the mark back.
            _run.Do("call Canvas OnClick_SelectSubGameMode 2");
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 15f));
            Assert.True(_run.RunUntil(() => !GameRun.Active("BallReadyMark_O_On"), 6f));
            _run.Do("call GolfClub OnClick_ChangeClub");
            _run.Do("call Popup_SelectClub OnClick_PW");
            Assert.Equal("PW", Phone.SensorClub);
            Assert.Equal((-40, 25, 4f, 1000, 2200), Phone.SensorSwingDetectOffset);
            Assert.True(_run.RunUntil(() => GameRun.Active("BallReadyMark_O_On"), 1f));

            // The swing takes the mark away; the next ball is made ready again before its shot.
            Assert.True(Phone.Swing(Phone.SwingLineForClub("PW")));
            Assert.True(_run.RunUntil(() => !GameRun.Active("BallReadyMark_O_On"), 1f));
            Assert.True(UntilStopped());
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY && GameRun.Active("BallReadyMark_O_On"), 15f));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void MenuParametersAreKeptAndTheSimulatorSwingsInTheRange()
        {
            ReachMainMenu();

            // The panel opens on the driver's offsets; the 7-iron's are changed and applied.
            _run.Do("call MainMenu Click_SetTittleSensorParameterUI");
            Assert.Equal("-150", Edit("BackswingSpeed_Edit"));
            Assert.Equal("16", Edit("MininmumSpeed_Edit"));
            _run.Do("type SetTittleSensorParameter ClubSelect_Select Iron7");
            _run.Do("call SetTittleSensorParameter Click_SelectClub");
            Assert.Equal("8", Edit("MininmumSpeed_Edit"));
            _run.Do("type SetTittleSensorParameter BackswingSpeed_Edit -120");
            _run.Do("type SetTittleSensorParameter MininmumSpeed_Edit 6.5");
            _run.Do("call SetTittleSensorParameter Click_ApplyClubParameterValue");
            Assert.Equal(-120, PlayerPrefs.GetInt("IRON7_BS_Speed"));
            Assert.Equal(6.5f, PlayerPrefs.GetFloat("IRON7_Min_Speed"));
            _run.Do("call SetTittleSensorParameter Click_DefaultBackswingSpeed");
            Assert.Equal("-150", Edit("BackswingSpeed_Edit"));
            Assert.Equal(-150, PlayerPrefs.GetInt("IRON7_BS_Speed"));

            // The simulator mode goes to the sensor: manual, then auto with the simulated swing.
            _run.Do("type SetTittleSensorParameter SimulatorMode_Select Manual");
            _run.Do("call SetTittleSensorParameter Click_SimulatorMode");
            Assert.Equal(2, Phone.SensorSimulatorMode);
            _run.Do("type SetTittleSensorParameter SimulatorMode_Select Auto");
            _run.Do("call SetTittleSensorParameter Click_SendSimulatorSwing");
            Assert.Equal(1, Phone.SensorSimulatorMode);
            _run.Do("call SetTittleSensorParameter Click_HideWindow");
            Assert.False(GameRun.Active("SetTittleSensorParameter"));

            // In the range the sensor swings by itself after the ready; in the iron drill the
            // 7-iron takes its kept offsets.
            EnterRange();
            Assert.True(UntilStopped());
            Assert.Equal("[ 1 ]", GameRun.TextOf("DRMode_Statistics_Driver_ShoutCount"));
            _run.Do("call Canvas OnClick_SelectSubGameMode 2");
            Assert.True(_run.RunUntil(() => Status == Ball_Mana.PLAY_STATUS.PSTATUS_READY, 15f));
            _run.Do("call GolfClub OnClick_ChangeClub");
            _run.Do("call Popup_SelectClub OnClick_IRON7");
            Assert.Equal("7-Iron", Phone.SensorClub);
            Assert.Equal((-150, 100, 6.5f, 1000, 2200), Phone.SensorSwingDetectOffset);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
