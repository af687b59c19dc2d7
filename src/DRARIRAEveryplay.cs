/*
 * Wraps the Everyplay SDK in one persistent component that records gameplay, pauses capture after
 * ten seconds without a tap and resumes on the next tap, and shows replays or the sharing dialog
 * tagged with the stage reached. All state is in static fields, so every caller sees the same
 * flags. Everyplay events drive those flags: readiness sets support, start and stop mark the
 * recording state, and a ready thumbnail is loaded into a texture. Each public call does nothing
 * in the editor or before the SDK has reported ready and supported.
 */
using UnityEngine;

public class DRARIRAEveryplay : MonoBehaviour
{
    private static bool mIsReadyForRecording;
    private static bool mIsSupport;
    private static bool mIsRecording;
    private static bool mIsPaused;
	
    private static bool mIsRecordingFinished;
    private static Texture2D mThumbnail;
	
    private static DRARIRAEveryplay mInst;
	
    //play timer
    private static float mPrevTime;
    /// <summary>
    /// Checked against 19 once the SDK is ready; Init replaces this default.
    /// </summary>
    private static int mVer = 9;
    /// <summary>
    /// True only after ReadyForRecording has set both readiness and support and no later SetNotUse
    /// has cleared them.
    /// </summary>
    public static bool IsSupported
    {
        get
        {
            if(mIsReadyForRecording == false) return false;
            return mIsSupport;
        }
    }
    public static DRARIRAEveryplay Instance
    {
        get
        {
            // AddComponent runs Awake at once, which assigns mInst, so the first access returns
            // the new component.
            if(mInst == null)
            {
                GameObject obj = new GameObject("DRARIRAEveryplay");
                obj.transform.position = Vector3.zero;
                obj.AddComponent<DRARIRAEveryplay>();
            }

            return mInst;
        }
    }
    void Awake()
    {
        // Resets every static flag, so a second instance discards the recording state of the
        // first.
        mInst = this;

        mIsReadyForRecording = false;
        mIsSupport = false;
        mIsRecording = false;
        mIsPaused = false;
        mIsRecordingFinished = false;
        mThumbnail = null;
        mPrevTime = 0;
		
        DontDestroyOnLoad(this);
    }

    void Update()
    {
        if(IsSupported == false) return;

        // Any tap restarts the idle timer and resumes a paused recording that is still in
        // progress.
        if(Input.GetMouseButtonDown(0))
        {
            mPrevTime = Time.time;			

            if(mIsRecordingFinished == false && mIsRecording == true && mIsPaused == true)
            {
                ResumeRecording();
            }
        }

        // With the last tap at Time.time 30, this pauses on the first frame after 40.
        if(mIsRecordingFinished == false && mIsRecording == true && mIsPaused == false && Time.time > mPrevTime + 10.0f)
        {
            PauseRecording();
        }
    }
    void OnEnable()
    {
        // Disabling the component, as SetNotUse does, runs OnDisable and drops all these handlers,
        // so no SDK events arrive until it is enabled again.
        Everyplay.ReadyForRecording += ReadyForRecording;
        Everyplay.UploadDidStart += UploadDidStart;
        Everyplay.UploadDidProgress += UploadDidProgress;
        Everyplay.UploadDidComplete += UploadDidComplete;
        Everyplay.RecordingStarted += RecordingStarted;
        Everyplay.RecordingStopped += RecordingStopped;
        Everyplay.ThumbnailReadyAtFilePath += ThumbnailReadyAtFilePath;
    }
    void OnDisable()
    {
        Everyplay.ReadyForRecording -= ReadyForRecording;
        Everyplay.UploadDidStart -= UploadDidStart;
        Everyplay.UploadDidProgress -= UploadDidProgress;
        Everyplay.UploadDidComplete -= UploadDidComplete;
        Everyplay.RecordingStarted -= RecordingStarted;
        Everyplay.RecordingStopped -= RecordingStopped;
        Everyplay.ThumbnailReadyAtFilePath -= ThumbnailReadyAtFilePath;
    }		
    private void ReadyForRecording(bool _enabled)
    {
        // A false report is ignored and leaves the earlier flags unchanged.
        if(_enabled == true)
        {
            mIsReadyForRecording = _enabled;

            if(mIsReadyForRecording == true && Everyplay.IsRecordingSupported() == true && Everyplay.IsSupported() == true)
            {
                mIsSupport = true;
            }

            // Turns Update off when the SDK cannot record, so the idle timer never runs.
            enabled = mIsSupport;

            // Runs last and may still switch everything off: always in the editor, otherwise when
            // the stored version is below 19.
            CheckVersion( mVer );
        }
    }		
    private void RecordingStarted()
    {
        mIsRecording = true;
        mIsPaused = false;
        mIsRecordingFinished = false;
    }
    private void RecordingStopped()
    {
        mIsRecording = false;
        mIsRecordingFinished = true;
    }
    private void UploadDidStart(int _videoId)
    {
        
    }
    private void UploadDidProgress(int _videoId, float _progress)
    {
        
    }
    private void UploadDidComplete(int _videoId)
    {
        
    }
    private void ThumbnailReadyAtFilePath(string _path)
    {
        // The result comes back through the two callbacks; only a non-null texture replaces
        // mThumbnail.
        Everyplay.LoadThumbnailFromFilePath(_path, ThumbnailSuccess, ThumbnailError);
    }
    private void ThumbnailSuccess( Texture2D _texture)
    {
        if(_texture != null)
        {
            mThumbnail = _texture;
        }
    }
    private void ThumbnailError(string _error)
    {
    }
    void SetNotUse()
    {
        enabled = false;
        mIsReadyForRecording = false;
        mIsSupport = false;
    }
    void CheckVersion(int _ver)
    {
        if(Application.isEditor == true)
        {
            SetNotUse();
            return;
        }

        if(_ver < 19)
        {
            SetNotUse();
        }
    }
    //call Init from gameMain
    public void Init(int _androidVer)
    {
        // Stores the version for CheckVersion and disables the component, which also clears
        // readiness and support.
        mVer = _androidVer;
        mIsSupport = false;

        SetNotUse();
    }
    public void Show()
    {
        if (Application.isEditor == true) return;
        
        if(IsSupported == true)
        {
            Everyplay.Show();
        }
    }
    public void StartRecording()
    {
        if(Application.isEditor == true) return;

        if(IsSupported == true)
        {
            Everyplay.StartRecording();
        }
    }
    public void StopRecording()
    {
        if(Application.isEditor == true) return;

        // The finished state is set later by the RecordingStopped event, not here.
        if(IsSupported == true && mIsRecording == true)
        {
            Everyplay.StopRecording();
        }
    }
    public void PauseRecording()
    {
        if(Application.isEditor == true) return;		
        
        if(IsSupported == true && mIsRecording == true && mIsPaused == false)
        {
            Everyplay.PauseRecording();
            mIsPaused = true;
        }
    }
    public void ResumeRecording()
    {
        if(Application.isEditor == true) return;
        
        if(IsSupported == true && mIsRecording == true && mIsPaused == true)
        {
            Everyplay.ResumeRecording();
            mIsPaused = false;
        }
    }
    public void PlayLastRecording()
    {
        if(Application.isEditor == true) return;

        if(IsSupported == true && mIsRecordingFinished == true)
        {
            // Chapter 2, stage 5 gives "2-5"; the key is clear_stage unless ep_main.isDeadCall is
            // set.
            string stage = string.Empty + xStage.cur_chapter + "-" + xStage.cur_stage;
            if (ep_main.isDeadCall == false)
            {
                Everyplay.SetMetadata("clear_stage", stage);
            }
            else
            {
                Everyplay.SetMetadata("stage", stage);
            }
            Everyplay.PlayLastRecording();
        }
    }
    public void TakeThumbnail()
    {
        if(Application.isEditor == true) return;		
        
        if(IsSupported == true && mIsRecording == true)
        {
            Everyplay.TakeThumbnail();
        }
    }
    public void ShowSharingModal(bool _bClear, int _chapter, int _stage)
    {
        if(Application.isEditor == true) return;
        
        // Offered only after the SDK has reported the recording stopped; _bClear picks clear_stage
        // over stage.
        if (IsSupported == true && mIsRecordingFinished == true)
        {
            string stage = string.Empty + _chapter + "-" + _stage;
            if (_bClear == true)
            {
                Everyplay.SetMetadata("clear_stage", stage);
            }
            else
            {
                Everyplay.SetMetadata("stage", stage);
            }

            Everyplay.ShowSharingModal();
        }
    }
}
