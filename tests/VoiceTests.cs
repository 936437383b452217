/*
 * These tests drive the voice SDK and the game's Lua voice client through a booted Game, stepping
 * frames so that asynchronous results arrive. Boot resets the per-process SDK context and listener
 * hubs so each test starts clean. Credentials writes an app id and key by reflection into the
 * client that Lua keeps in the global `voice`, so the VoiceClient chunk must run first. Each test
 * runs Lua chunks, steps the game, and reads Lua globals back to assert on them.
 */
using System;
using System.IO;
using System.Reflection;
using EvneNor;
using Framework;
using TencentMobileGaming;
using Xunit;

public class VoiceTests
{
    /// <summary>
    /// Runs a chunk on the shared Lua state and returns its values; Lua integers come back as long,
    /// which is why the expected numbers are written as 0L.
    /// </summary>
    static object[] Lua(string chunk) { return LuaManager.lua.DoString(chunk); }

    static Game Boot()
    {
        Game game = new Game();
        game.Boot();
        Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);   // as Unity makes it before the game starts
        // The SDK is one per process: a fresh context and listener hubs for each test.
        QAVContext.GetInstance().Uninit();
        // For the context and its PTT controller, every non-public instance field of delegate type
        // declared on ITMGContext or ITMGPTT is nulled, so handlers added by an earlier test
        // cannot fire in this one.
        foreach (var (sdk, type) in new (object, Type)[] { (QAVContext.GetInstance(), typeof(ITMGContext)), (QAVContext.GetInstance().GetPttCtrl(), typeof(ITMGPTT)) })
            foreach (FieldInfo f in type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(sdk, null);
        // Every public property of YvVoiceListener is set to null with a null target, which drops
        // the hubs bound by an earlier VoiceClient chunk.
        foreach (PropertyInfo hub in typeof(YvVoiceListener).GetProperties()) hub.SetValue(null, null);
        return game;
    }

    /// <summary>What only the test may do: give the client an app id and key.</summary>
    static void Credentials(string appId)
    {
        TXVoiceInterfaceClient voice = LuaManager.GetGlobal<TXVoiceInterfaceClient>("voice");
        typeof(TXVoiceInterfaceClient).GetField("str_appId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(voice, appId);
        // The key is always "test key", the same key the first test passes to GenAuthBuffer.
        typeof(TXVoiceInterfaceClient).GetField("key", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(voice, "test key");
    }

    /// <summary>Lua's side as the game keeps it: VoiceData, the client pumped from the frame loop, the listener hubs bound.</summary>
    const string VoiceClient = @"
        VoiceData = { isAutoPlayingAudio = false, isCancelLuying = false, isRuningRecord = false }
        voice = CS.EvneNor.TXVoiceInterfaceClient()
        told = {}
        local L = CS.EvneNor.YvVoiceListener
        L.BindLoginListener(function(ok) told[#told + 1] = 'login ' .. tostring(ok) end)
        L.BindChatMicListener(function(on) told[#told + 1] = 'mic ' .. tostring(on) end)
        L.BindPausePlayRealAudioListener(function(on) told[#told + 1] = 'speaker ' .. tostring(on) end)
        L.BindSendMsgToServer(function(msg) sent = msg end)
        L.BindVoiceOnlineRecognizeReqing(function(msg) recognized = msg end)
        CS.Main.instance.updateWithTime = function() voice:Update() end";

    [Fact]
    public void LuaDrivesTheVoiceSdkThroughTheGmeWraps()
    {
        using (Game game = Boot())
        {
            // The enter and exit handlers are added with '+', and the frame hook polls the
            // context, so completion events land only during game.Step. `before` compares the
            // permission before Init with the enum cast from 3, and castError keeps the error from
            // casting a string that is not a member name.
            Lua(@"local G = CS.TencentMobileGaming
                  ctx = G.QAVContext.GetInstance()
                  events = {}
                  ctx:OnEnterRoomCompleteEvent('+', function(code, info) events[#events + 1] = 'enter ' .. code end)
                  ctx:OnExitRoomCompleteEvent('+', function() events[#events + 1] = 'exit' end)
                  CS.Main.instance.updateWithTime = function() ctx:Poll() end
                  before = ctx:CheckMicPermission() == G.ITMG_RECORD_PERMISSION.__CastFrom(3)
                  _, castError = pcall(G.ITMG_RECORD_PERMISSION.__CastFrom, 'granted')
                  init = ctx:Init('1400000001', '100020')
                  granted = ctx:CheckMicPermission() == G.ITMG_RECORD_PERMISSION.ITMG_PERMISSION_GRANTED
                  local buffer = G.QAVAuthBuffer.GenAuthBuffer(1400000001, 'room7', '100020', 'test key')
                  entering = ctx:EnterRoom('room7', G.ITMGRoomType.ITMG_ROOM_TYPE_FLUENCY, buffer)");
            // Init and EnterRoom both return 0, and after Init the permission reads as granted.
            Assert.Equal(new object[] { true, 0L, true, 0L }, Lua("return before, init, granted, entering"));
            Assert.Contains("invalid string for TencentMobileGaming.ITMG_RECORD_PERMISSION!", (string)Lua("return castError")[0]);
            // The room is not entered yet, because no frame has polled the context.
            Assert.Equal(false, Lua("return ctx:IsRoomEntered()")[0]);
            game.Step();
            Assert.Equal(new object[] { "enter 0", true, "room7" }, Lua("return events[1], ctx:IsRoomEntered(), ctx:GetRoom():GetRoomID()"));

            // States read as numbers: 1 after enabling, 0 after disabling. The exit event again
            // waits for the next step.
            object[] r = Lua(@"local audio = ctx:GetAudioCtrl()
                  audio:EnableMic(true)
                  audio:EnableSpeaker(true)
                  local on = { audio:GetMicState(), audio:GetSpeakerState(), audio:IsAudioSendEnabled() }
                  audio:EnableMic(false)
                  audio:EnableSpeaker(false)
                  ctx:ExitRoom()
                  return on[1], on[2], on[3], audio:GetMicState(), audio:GetSpeakerState()");
            Assert.Equal(new object[] { 1L, 1L, true, 0L, 0L }, r);
            game.Step();
            Assert.Equal(new object[] { "exit", false }, Lua("return events[2], ctx:IsRoomEntered()"));
        }
    }

    [Fact]
    public void VoiceClientJoinsRecordsUploadsDownloadsAndPlaysAMessage()
    {
        using (Game game = Boot())
        {
            Lua(VoiceClient);
            Lua("voice:Login('me', '1', 'room7', function() joined = true end)");
            // With no credentials, three frames pass with no join callback, no login and nothing
            // reported to the listeners.
            game.Step(3);
            Assert.Equal(new object[] { null, false, 0L }, Lua("return joined, voice.IsLogin, #told"));

            Credentials("1400000001");
            Lua("voice:Login('me', '1', 'room7', function() joined = true end)");
            Assert.True(game.StepUntil(() => LuaManager.GetGlobal<bool>("joined")));
            // Per the assertion below, ChatMic(true) reports "mic true" and
            // SetPausePlayRealAudio(true) reports "speaker false".
            Lua(@"voice:ChatMic(true, '')
                  voice:SetPausePlayRealAudio(true)
                  rec, up = {}, {}
                  voice:StartRecord('', '', 0, 0, function(m) rec[#rec + 1] = m end, function(m) up[#up + 1] = m end)");
            game.Step();
            // The 50 ms between start and stop is why the reported duration must be at least 50.
            System.Threading.Thread.Sleep(50);
            Lua("voice:StopRecord()");
            // The upload callback is called twice: first with the full message, then with an empty
            // string.
            Assert.True(game.StepUntil(() => (long)Lua("return #up")[0] == 2));
            object[] r = Lua("return table.concat(told, ','), sent, rec[1], up[1], rec[2], up[2]");
            Assert.Equal("login true,mic true,speaker false", r[0]);
            string[] message = ((string)r[1]).Split('#');
            Assert.Equal(new object[] { "0", "...", r[1], r[1], "", "" }, new[] { message[0], message[2], r[2], r[3], r[4], r[5] });
            Assert.StartsWith("ptt://files/", message[1]);
            Assert.True(int.Parse(message[3]) >= 50);

            Lua("played = voice:PlayAudio('" + message[1] + "', function() done = true end)");
            Assert.Equal(new object[] { true, true }, Lua("return played, VoiceData.isAutoPlayingAudio"));
            Assert.True(game.StepUntil(() => LuaManager.GetGlobal<bool>("done")));
            Assert.Equal(false, Lua("return VoiceData.isAutoPlayingAudio")[0]);
            string file = Path.Combine(game.root, "Persistent/voice", message[1].Substring(12) + ".silk");
            // The duration read from the downloaded file must equal the one in the sent message.
            Assert.Equal(int.Parse(message[3]), QAVContext.GetInstance().GetPttCtrl().GetVoiceFileDuration(file));

            Lua("voice:Logout(function() left = true end)");
            Assert.True(game.StepUntil(() => LuaManager.GetGlobal<bool>("left")));
            Assert.Equal(new object[] { "login false", false }, Lua("return told[#told], voice.IsLogin"));
        }
    }

    [Fact]
    public void VoiceClientRetriesARefusedInitDropsACancelledRecordingAndRecognisesSpeech()
    {
        using (Game game = Boot())
        {
            Lua(VoiceClient);
            // App id "0" makes Init refuse, so three frames later there is still no join.
            Credentials("0");
            Lua("voice:Login('me', '1', 'room7', function() joined = true end)");
            game.Step(3);
            Assert.Equal(new object[] { null, false }, Lua("return joined, voice.IsLogin"));
            Credentials("1400000001");
            Lua("voice:Login('me', '1', 'room7', function() joined = true end)");
            Assert.True(game.StepUntil(() => LuaManager.GetGlobal<bool>("joined")));

            // Setting both flags before StopRecord turns the stop into a cancel: nothing is sent,
            // the callback is not called, and both flags are cleared.
            Lua(@"voice:StartRecord('', '', 0, 0, function(m) rec = m end)
                  VoiceData.isRuningRecord, VoiceData.isCancelLuying = true, true
                  voice:StopRecord()");
            game.Step(3);
            Assert.Equal(new object[] { null, null, false, false }, Lua("return sent, rec, VoiceData.isRuningRecord, VoiceData.isCancelLuying"));

            Lua(@"voice:StartRecord('', '', 0, 0, function(m) rec = m end)
                  voice:StopRecord()");
            Assert.True(game.StepUntil(() => Lua("return rec")[0] != null));
            // The chat line joins fields with '$' around the file id taken from the recording.
            // Recognition hands the listener this line followed by "#data#1200#...".
            string chat = "CHATSOUND$12:00$" + ((string)Lua("return rec")[0]).Split('#')[1] + "$1200$data$0#id#...#1200";
            Lua("voice:SpeechDiscernByUrl('" + chat + "', function() discerned = true end)");
            Assert.True(game.StepUntil(() => LuaManager.GetGlobal<bool>("discerned")));
            Assert.Equal(chat + "#data#1200#...", Lua("return recognized")[0]);

            // A refused entry tells the listener and the caller; a failed download frees playback at once.
            Lua("n = #told voice.str_userId = '999' voice:Login('me', '1', 'room8', function(e) refused = e end)");
            Assert.True(game.StepUntil(() => Lua("return refused")[0] != null));
            // The refusal passes "1" to the caller and adds two listener entries, the last one
            // being "login false".
            Assert.Equal(new object[] { "1", 2L, "login false" }, Lua("return refused, #told - n, told[#told]"));
            Lua("voice:PlayAudio('ptt://files/none', function() nofile = true end)");
            // A single step is enough for the missing file to call back and clear
            // isAutoPlayingAudio.
            game.Step();
            Assert.Equal(new object[] { true, false }, Lua("return nofile, VoiceData.isAutoPlayingAudio"));
        }
    }
}
