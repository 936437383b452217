using System;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    public class XLua_Gen_Initer_Register__
    {
        
        
		/// <summary>
		/// Each line pairs a type with the static __Register method of its wrapper class. The
		/// pairing is by hand: the typeof argument and the wrapper must refer to the same type, or
		/// scripts would get the wrong members for it. Wrapper class names flatten the full type
		/// name, for example DG.Tweening.Ease becomes DGTweeningEaseWrap.
		/// </summary>
		static void wrapInit0(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(ModelNodeMap), ModelNodeMapWrap.__Register);
			translator.DelayWrapLoader(typeof(SkillHitMove), SkillHitMoveWrap.__Register);
			translator.DelayWrapLoader(typeof(RoleBondData), RoleBondDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UIBagTile), UIBagTileWrap.__Register);
			translator.DelayWrapLoader(typeof(Tutorial.BaseClass), TutorialBaseClassWrap.__Register);
			translator.DelayWrapLoader(typeof(Tutorial.TestEnum), TutorialTestEnumWrap.__Register);
			translator.DelayWrapLoader(typeof(Tutorial.DerivedClass), TutorialDerivedClassWrap.__Register);
			// ICalc is exposed here as a wrapped interface only; it is not among the bridged
			// interfaces added in Init.
			translator.DelayWrapLoader(typeof(Tutorial.ICalc), TutorialICalcWrap.__Register);
			translator.DelayWrapLoader(typeof(Tutorial.DerivedClassExtensions), TutorialDerivedClassExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.EmptyRaycast), UnityEngineUIEmptyRaycastWrap.__Register);
			translator.DelayWrapLoader(typeof(GpuGrass.GpuGrassPlayer), GpuGrassGpuGrassPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(GpuGrass.GrassSceneData), GpuGrassGrassSceneDataWrap.__Register);
			translator.DelayWrapLoader(typeof(DynamicTerrain.DynamicTerrain), DynamicTerrainDynamicTerrainWrap.__Register);
			translator.DelayWrapLoader(typeof(DynamicScene.SceneObjectGroupManager), DynamicSceneSceneObjectGroupManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.EffectPiLiXuanFengWeapon), FrameworkEffectPiLiXuanFengWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIScrollContainer), FrameworkUIScrollContainerWrap.__Register);
			// A nested type is registered separately from its containing type and has its own
			// wrapper; registering DerivedClass does not by itself give scripts TestEnumInner.
			translator.DelayWrapLoader(typeof(Tutorial.DerivedClass.TestEnumInner), TutorialDerivedClassTestEnumInnerWrap.__Register);
			// Classes of extension methods are registered as types too; their methods become
			// reachable from scripts through this registration rather than through the types they
			// extend.
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenAnimationExtensions), DGTweeningDOTweenAnimationExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions), DGTweeningShortcutExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions43), DGTweeningShortcutExtensions43Wrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions46), DGTweeningShortcutExtensions46Wrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions50), DGTweeningShortcutExtensions50Wrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensionsPro), DGTweeningShortcutExtensionsProWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenExtensions), DGTweeningTweenExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenSettingsExtensions), DGTweeningTweenSettingsExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.UpdateType), DGTweeningUpdateTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenType), DGTweeningTweenTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.ScrambleMode), DGTweeningScrambleModeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.RotateMode), DGTweeningRotateModeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.PathType), DGTweeningPathTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.PathMode), DGTweeningPathModeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.LoopType), DGTweeningLoopTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.LogBehaviour), DGTweeningLogBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Ease), DGTweeningEaseWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.AxisConstraint), DGTweeningAxisConstraintWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.AutoPlay), DGTweeningAutoPlayWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOVirtual), DGTweeningDOVirtualWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.EaseFactory), DGTweeningEaseFactoryWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Tweener), DGTweeningTweenerWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Tween), DGTweeningTweenWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Sequence), DGTweeningSequenceWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenParams), DGTweeningTweenParamsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Core.ABSSequentiable), DGTweeningCoreABSSequentiableWrap.__Register);
			// Closed generic types are registered one instantiation at a time. This entry covers
			// only TweenerCore over Vector3 with VectorOptions; a tween built over any other pair
			// of types gets no binding from this entry. The wrapper name spells out the arguments,
			// with _3_ giving the generic arity and System.Single standing for float.
			translator.DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.Options.VectorOptions>), DGTweeningCoreTweenerCore_3_UnityEngineVector3UnityEngineVector3DGTweeningPluginsOptionsVectorOptions_Wrap.__Register);
			// Same rule as above, for the float instantiation with FloatOptions. Another tween
			// value type needs its own separate entry with a matching wrapper.
			translator.DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions>), DGTweeningCoreTweenerCore_3_SystemSingleSystemSingleDGTweeningPluginsOptionsFloatOptions_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenPath), DGTweeningDOTweenPathWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenVisualManager), DGTweeningDOTweenVisualManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Matrix4x4), UnityEngineMatrix4x4Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ParticleSystem.MinMaxGradient), UnityEngineParticleSystemMinMaxGradientWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Rect), UnityEngineRectWrap.__Register);
			// Nested types keep their outer name in the wrapper name, here HUDTitleInfo plus
			// HUDTitleBatcher, so two nested types with the same short name in different outer
			// types do not collide.
			translator.DelayWrapLoader(typeof(Framework.HUDTitleInfo.HUDTitleBatcher), FrameworkHUDTitleInfoHUDTitleBatcherWrap.__Register);
		}
		
		static void wrapInit1(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.EventSystems.EventSystem), UnityEngineEventSystemsEventSystemWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LayerMask), UnityEngineLayerMaskWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.RoleAnimatorSpeed), FrameworkRoleAnimatorSpeedWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AssetBundle), UnityEngineAssetBundleWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CustomYieldInstruction), UnityEngineCustomYieldInstructionWrap.__Register);
			translator.DelayWrapLoader(typeof(MobileInfo), MobileInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.HUDTilteLine), FrameworkHUDTilteLineWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.HUDTitleInfo.HUDTitleRender), FrameworkHUDTitleInfoHUDTitleRenderWrap.__Register);
			translator.DelayWrapLoader(typeof(System.GC), SystemGCWrap.__Register);
			// Base types such as System.Object and ValueType have their own entries. Members
			// declared on a base type come from that base's wrapper, so a base type used by
			// scripts needs its own entry here.
			translator.DelayWrapLoader(typeof(System.Object), SystemObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Int32), SystemInt32Wrap.__Register);
			translator.DelayWrapLoader(typeof(System.ValueType), SystemValueTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Single), SystemSingleWrap.__Register);
			translator.DelayWrapLoader(typeof(System.String), SystemStringWrap.__Register);
			translator.DelayWrapLoader(typeof(System.IO.Path), SystemIOPathWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Animator), UnityEngineAnimatorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Behaviour), UnityEngineBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Component), UnityEngineComponentWrap.__Register);
			// UnityEngine.Object, Component and Behaviour are listed alongside their subclasses
			// for the same reason; a subclass wrapper does not carry members declared on its
			// bases.
			translator.DelayWrapLoader(typeof(UnityEngine.Object), UnityEngineObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RuntimeAnimatorController), UnityEngineRuntimeAnimatorControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Animation), UnityEngineAnimationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AudioListener), UnityEngineAudioListenerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AudioBehaviour), UnityEngineAudioBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SystemLanguage), UnityEngineSystemLanguageWrap.__Register);
			// System.Enum is registered apart from the concrete enums listed in these batches,
			// each of which has its own wrapper.
			translator.DelayWrapLoader(typeof(System.Enum), SystemEnumWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WrapMode), UnityEngineWrapModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Application), UnityEngineApplicationWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Boolean), SystemBooleanWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.NetworkReachability), UnityEngineNetworkReachabilityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera), UnityEngineCameraWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Transform), UnityEngineTransformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Debug), UnityEngineDebugWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Screen), UnityEngineScreenWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ScreenCapture), UnityEngineScreenCaptureWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Renderer), UnityEngineRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Shader), UnityEngineShaderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Material), UnityEngineMaterialWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MeshFilter), UnityEngineMeshFilterWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TextureFormat), UnityEngineTextureFormatWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SkinnedMeshRenderer), UnityEngineSkinnedMeshRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MeshRenderer), UnityEngineMeshRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Texture2D), UnityEngineTexture2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Texture), UnityEngineTextureWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderTexture), UnityEngineRenderTextureWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.KeyCode), UnityEngineKeyCodeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Color), UnityEngineColorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector3), UnityEngineVector3Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Quaternion), UnityEngineQuaternionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Mathf), UnityEngineMathfWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector2), UnityEngineVector2Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector2Int), UnityEngineVector2IntWrap.__Register);
		}
		
		static void wrapInit2(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.Vector4), UnityEngineVector4Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.PlayerPrefs), UnityEnginePlayerPrefsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Random), UnityEngineRandomWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.GameObject), UnityEngineGameObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WaitForEndOfFrame), UnityEngineWaitForEndOfFrameWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.YieldInstruction), UnityEngineYieldInstructionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WaitForSeconds), UnityEngineWaitForSecondsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ShaderVariantCollection), UnityEngineShaderVariantCollectionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SystemInfo), UnityEngineSystemInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.DeviceType), UnityEngineDeviceTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Rendering.GraphicsDeviceType), UnityEngineRenderingGraphicsDeviceTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Time), UnityEngineTimeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform), UnityEngineRectTransformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Sprite), UnityEngineSpriteWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.U2D.SpriteAtlas), UnityEngineU2DSpriteAtlasWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Profiling.Profiler), UnityEngineProfilingProfilerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TextEditor), UnityEngineTextEditorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TouchPhase), UnityEngineTouchPhaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Input), UnityEngineInputWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ParticleSystem), UnityEngineParticleSystemWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ParticleSystemShapeType), UnityEngineParticleSystemShapeTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MeshCollider), UnityEngineMeshColliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Collider), UnityEngineColliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.BoxCollider), UnityEngineBoxColliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CanvasGroup), UnityEngineCanvasGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransformUtility), UnityEngineRectTransformUtilityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Canvas), UnityEngineCanvasWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WWWForm), UnityEngineWWWFormWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.UnityWebRequest), UnityEngineNetworkingUnityWebRequestWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Text.RegularExpressions.Regex), SystemTextRegularExpressionsRegexWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MonoBehaviour), UnityEngineMonoBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(MuInterface), MuInterfaceWrap.__Register);
			translator.DelayWrapLoader(typeof(PyParams), PyParamsWrap.__Register);
			translator.DelayWrapLoader(typeof(ExtraGameData), ExtraGameDataWrap.__Register);
			translator.DelayWrapLoader(typeof(LauncherUI), LauncherUIWrap.__Register);
			translator.DelayWrapLoader(typeof(ModelGraphicQuality), ModelGraphicQualityWrap.__Register);
			translator.DelayWrapLoader(typeof(UIMesh), UIMeshWrap.__Register);
			translator.DelayWrapLoader(typeof(Encryption), EncryptionWrap.__Register);
			translator.DelayWrapLoader(typeof(Main), MainWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.MonoCallback), FrameworkMonoCallbackWrap.__Register);
			translator.DelayWrapLoader(typeof(CSLabel), CSLabelWrap.__Register);
			translator.DelayWrapLoader(typeof(CSOutlineLabel), CSOutlineLabelWrap.__Register);
			translator.DelayWrapLoader(typeof(CSMultiLabel), CSMultiLabelWrap.__Register);
			// Each label and mesh type here has its own wrapper; registering one does not cover
			// the others.
			translator.DelayWrapLoader(typeof(CSSpriteDamageLabel), CSSpriteDamageLabelWrap.__Register);
			translator.DelayWrapLoader(typeof(CSSpriteMesh), CSSpriteMeshWrap.__Register);
			translator.DelayWrapLoader(typeof(CSSpriteMeshAtlasLabel), CSSpriteMeshAtlasLabelWrap.__Register);
			translator.DelayWrapLoader(typeof(EvneNor.TXVoiceInterfaceClient), EvneNorTXVoiceInterfaceClientWrap.__Register);
			translator.DelayWrapLoader(typeof(EvneNor.YvVoiceListener), EvneNorYvVoiceListenerWrap.__Register);
			translator.DelayWrapLoader(typeof(Game.NavMesh.NavMeshPathFinding), GameNavMeshNavMeshPathFindingWrap.__Register);
			translator.DelayWrapLoader(typeof(DynamicTerrain.TerrainData), DynamicTerrainTerrainDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ScriptableObject), UnityEngineScriptableObjectWrap.__Register);
		}
		
		static void wrapInit3(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(DebugTool.DebugTool), DebugToolDebugToolWrap.__Register);
			translator.DelayWrapLoader(typeof(DebugTool.FPSCounter), DebugToolFPSCounterWrap.__Register);
			translator.DelayWrapLoader(typeof(DebugTool.FunctionProfiler), DebugToolFunctionProfilerWrap.__Register);
			translator.DelayWrapLoader(typeof(Custom_UI.Custom_ScrollRect), Custom_UICustom_ScrollRectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.EventSystems.UIBehaviour), UnityEngineEventSystemsUIBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.AnimatorStateChange), FrameworkAnimatorStateChangeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.StateMachineBehaviour), UnityEngineStateMachineBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.ChatHyperPointClick), FrameworkChatHyperPointClickWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.AnimalManager), FrameworkAnimalManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.ArrowDisableEffect), FrameworkArrowDisableEffectWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.EffectZhiMingYiJiLine), FrameworkEffectZhiMingYiJiLineWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.BulletZhangXinLeiEffect), FrameworkBulletZhangXinLeiEffectWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.EffectLineRendererBezierManager), FrameworkEffectLineRendererBezierManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.EffectLineRendererCommon), FrameworkEffectLineRendererCommonWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.MoveToPlayer), FrameworkMoveToPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.ScreenTerrrinEffect), FrameworkScreenTerrrinEffectWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.ShengLingCurveManager), FrameworkShengLingCurveManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.WenDiNiLine), FrameworkWenDiNiLineWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.EmojiTextHyper), FrameworkEmojiTextHyperWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Text), UnityEngineUITextWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.MaskableGraphic), UnityEngineUIMaskableGraphicWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Graphic), UnityEngineUIGraphicWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.TextFadeEffct), FrameworkTextFadeEffctWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.FlagMaterialChangeEvent), FrameworkFlagMaterialChangeEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.GuideMask), FrameworkGuideMaskWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.TitleEndTrans), FrameworkTitleEndTransWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.MaterialChange), FrameworkMaterialChangeWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.MonsterShadow), FrameworkMonsterShadowWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.RoleShadow), FrameworkRoleShadowWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.DrawbridgeEvent), FrameworkDrawbridgeEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.SQLite), FrameworkSQLiteWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.RoleHeadBuffer), FrameworkRoleHeadBufferWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UITileGrid), FrameworkUITileGridWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIGridContainer), FrameworkUIGridContainerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.HUDNumberRender), FrameworkHUDNumberRenderWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.HUDTitleInfo), FrameworkHUDTitleInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.HUDTitleBase), FrameworkHUDTitleBaseWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.HudSetting), FrameworkHudSettingWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIBeginDragEvent), FrameworkUIBeginDragEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UICancelEvent), FrameworkUICancelEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIDeselectEvent), FrameworkUIDeselectEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIDragEvent), FrameworkUIDragEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIDropEvent), FrameworkUIDropEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIEndDragEvent), FrameworkUIEndDragEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIInitializePotentialDragEvent), FrameworkUIInitializePotentialDragEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UILongPressEvent), FrameworkUILongPressEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIMoveEvent), FrameworkUIMoveEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIPointerClickEvent), FrameworkUIPointerClickEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIPointerDownEvent), FrameworkUIPointerDownEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIPointerEnterEvent), FrameworkUIPointerEnterEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIPointerExitEvent), FrameworkUIPointerExitEventWrap.__Register);
		}
		
		static void wrapInit4(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Framework.UIPointerUpEvent), FrameworkUIPointerUpEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIPressEvent), FrameworkUIPressEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIScrollEvent), FrameworkUIScrollEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UISelectEvent), FrameworkUISelectEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UISubmitEvent), FrameworkUISubmitEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UIUpdateSelectedEvent), FrameworkUIUpdateSelectedEventWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.LogManager), FrameworkLogManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.SceneArea), FrameworkSceneAreaWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.Direction8), FrameworkDirection8Wrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.SceneTileData), FrameworkSceneTileDataWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.StringPool), FrameworkStringPoolWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.VariantTable), FrameworkVariantTableWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.AnimationEx), FrameworkAnimationExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.DirectoryEx), FrameworkDirectoryExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.FileEx), FrameworkFileExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.GraphicEx), FrameworkGraphicExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.InputEx), FrameworkInputExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.ObjectEx), FrameworkObjectExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.PhysicsEx), FrameworkPhysicsExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.ShaderEx), FrameworkShaderExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.UGUIEx), FrameworkUGUIExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.AudioManager), FrameworkAudioManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.LuaManager), FrameworkLuaManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.NetManager), FrameworkNetManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.ResourceManager), FrameworkResourceManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.LuaProfiler), FrameworkLuaProfilerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.TcpConnection), FrameworkTcpConnectionWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.AssetGroup), FrameworkAssetGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.AssetLoader), FrameworkAssetLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.DownLoadProcess), FrameworkDownLoadProcessWrap.__Register);
			// An interface registered with DelayWrapLoader exposes its members to scripts for
			// objects that implement it. It is separate from the interface bridges in Init, which
			// go the other way.
			translator.DelayWrapLoader(typeof(Framework.IHotUpdateProcess), FrameworkIHotUpdateProcessWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.HotUpdatePorcessMgr), FrameworkHotUpdatePorcessMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.GameVersion), FrameworkGameVersionWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.HotUpdateManager), FrameworkHotUpdateManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.AttachmentModel), FrameworkAttachmentModelWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.ModelLoader), FrameworkModelLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.GameModel), FrameworkGameModelWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.SkinnedMeshModel), FrameworkSkinnedMeshModelWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.PersistantDataFile), FrameworkPersistantDataFileWrap.__Register);
			// Camera data from the Universal Render Pipeline is a separate component from Camera,
			// so it needs an entry of its own next to the Camera entry.
			translator.DelayWrapLoader(typeof(UnityEngine.Rendering.Universal.UniversalAdditionalCameraData), UnityEngineRenderingUniversalUniversalAdditionalCameraDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Button), UnityEngineUIButtonWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Selectable), UnityEngineUISelectableWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.GraphicRaycaster), UnityEngineUIGraphicRaycasterWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.EventSystems.BaseRaycaster), UnityEngineEventSystemsBaseRaycasterWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler), UnityEngineUICanvasScalerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect), UnityEngineUIScrollRectWrap.__Register);
			// DOTween itself is registered in this batch, apart from the other tween types; lazy
			// loading makes the position of an entry irrelevant to which types are usable.
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTween), DGTweeningDOTweenWrap.__Register);
			// The voice-chat types continue into the next batch. The QAV and ITMG entries are
			// distinct types with distinct wrappers, and each needs its own line.
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVContext), TencentMobileGamingQAVContextWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVError), TencentMobileGamingQAVErrorWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVNative), TencentMobileGamingQAVNativeWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVRoom), TencentMobileGamingQAVRoomWrap.__Register);
		}
		
		static void wrapInit5(LuaEnv luaenv, ObjectTranslator translator)
		{
			// Enum types of the voice SDK are registered one by one as well, so scripts can pass
			// and compare their values by name.
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGContext), TencentMobileGamingITMGContextWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGRoom), TencentMobileGamingITMGRoomWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVAudioCtrl), TencentMobileGamingQAVAudioCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVAuthBuffer), TencentMobileGamingQAVAuthBufferWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVRoomManager), TencentMobileGamingQAVRoomManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGAudioCtrl), TencentMobileGamingITMGAudioCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGRecordingType), TencentMobileGamingITMGRecordingTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGRoomManager), TencentMobileGamingITMGRoomManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGRoomType), TencentMobileGamingITMGRoomTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVAudioEffectCtrl), TencentMobileGamingQAVAudioEffectCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVAudioRecordCtrl), TencentMobileGamingQAVAudioRecordCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVPTT), TencentMobileGamingQAVPTTWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGAudioEffectCtrl), TencentMobileGamingITMGAudioEffectCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGAudioRecordCtrl), TencentMobileGamingITMGAudioRecordCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGPTT), TencentMobileGamingITMGPTTWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGRangeAudioMode), TencentMobileGamingITMGRangeAudioModeWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVSDKInit), TencentMobileGamingQAVSDKInitWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_MAIN_EVENT_TYPE), TencentMobileGamingITMG_MAIN_EVENT_TYPEWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_CHECK_MIC_STATUS), TencentMobileGamingITMG_CHECK_MIC_STATUSWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_RECORD_PERMISSION), TencentMobileGamingITMG_RECORD_PERMISSIONWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_CUSTOMDATA_SUB_EVENT), TencentMobileGamingITMG_CUSTOMDATA_SUB_EVENTWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE), TencentMobileGamingITMG_SERVER_AUDIO_ROUTE_RECV_TYPEWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_SEND_TYPE), TencentMobileGamingITMG_SERVER_AUDIO_ROUTE_SEND_TYPEWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR), TencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATORWrap.__Register);
			translator.DelayWrapLoader(typeof(JAOSDKManager), JAOSDKManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.AnimatorEx), FrameworkAnimatorExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.GameObjectEx), FrameworkGameObjectExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.RectTransformEx), FrameworkRectTransformExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.ScrollRectEx), FrameworkScrollRectExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.TransformEx), FrameworkTransformExWrap.__Register);
			translator.DelayWrapLoader(typeof(UIDropDownEx), UIDropDownExWrap.__Register);
			// Like the tween types, List is registered per element type: List<int> and List<float>
			// each get their own wrapper, and a list of any other element type gets no binding
			// from these entries.
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<int>), SystemCollectionsGenericList_1_SystemInt32_Wrap.__Register);
			// The wrapper name uses the runtime name System.Single for float, matching the typeof
			// argument.
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<float>), SystemCollectionsGenericList_1_SystemSingle_Wrap.__Register);
		}
		
		
		
		
        /// <summary>
        /// Registers every binding for one LuaEnv. The six wrapInit calls only record a type and
        /// its register delegate each; no wrapper code runs until a script first touches that type,
        /// so startup cost grows with the number of entries, not with the size of each wrapper.
        /// </summary>
        static void Init(LuaEnv luaenv, ObjectTranslator translator)
        {
			// The split into wrapInit0 through wrapInit5 only keeps each method body short;
			// nothing in one batch depends on another, and a type can be moved between batches
			// freely. Keep each type listed once across all six, since a second DelayWrapLoader
			// call for the same type would compete with the first.
			wrapInit0(luaenv, translator);
			wrapInit1(luaenv, translator);
			wrapInit2(luaenv, translator);
			wrapInit3(luaenv, translator);
			wrapInit4(luaenv, translator);
			wrapInit5(luaenv, translator);
			
			// Interface bridges work in the other direction from the loaders: they let a Lua table
			// be handed to native code as an object implementing the interface. They are added
			// after the loaders, but neither group reads the other, so the order is not
			// load-bearing.
			translator.AddInterfaceBridgeCreator(typeof(Tutorial.CSCallLua.ItfD), TutorialCSCallLuaItfDBridge.__Create);
			// Bridging IEnumerator allows a Lua function or table to stand in where native code
			// expects an enumerator, such as a coroutine body passed to
			// MonoBehaviour.StartCoroutine.
			translator.AddInterfaceBridgeCreator(typeof(System.Collections.IEnumerator), SystemCollectionsIEnumeratorBridge.__Create);
			
        }
        
        /// <summary>
        /// The static constructor runs at most once per process, before the first access to this
        /// class, so Init is added to LuaEnv's initer list only once even if several LuaEnv
        /// instances are created. Nothing in this class reaches it by direct reference, so
        /// something must touch the type before the first LuaEnv is built or Init is never
        /// registered and none of these bindings exist.
        /// </summary>
        static XLua_Gen_Initer_Register__()
        {
            // Init is stored, not run here. It runs later against each LuaEnv together with its
            // ObjectTranslator, which is why every method below takes both as parameters instead
            // of keeping any state of its own.
            LuaEnv.AddIniter(Init);
        }
        
		
    }
    
}
