/*
 * Runs the title screen in two stages drawn by OnGUI. The first stage shows the same texts in
 * three columns, each with its own start button. A button stores its language in the static
 * TheLanguage.language and switches to the second stage. Every Update rebuilds the prompt strings
 * from that static value. The second stage shows the scene text. After ten seconds of repaint
 * time, it asks for one randomly chosen direction key. That key, as an arrow or its W/A/S/D
 * letter, starts loading the "LonganTree" level, and any other held key quits the application.
 */
using System;

[Serializable]
public class StartScene : UnityEngine.MonoBehaviour
{
    private UnityEngine.GUIStyle namestyle;
    private bool languageChooseShow;
    private bool environmentShow;
    private string environmentExplanation;
    private string startExplanation1;
    private string startExplanation2;
    private string startExplanation0;
    /// <summary>
    /// Seconds of the second stage, counted only on repaint events; the key prompt appears once it
    /// passes 10.
    /// </summary>
    private float startExplanationTime;
    private string loadingWords;
    private bool isLoading;
    /// <summary>
    /// Required direction: 0 up, 1 down, 2 left, 3 right.
    /// </summary>
    private int whichKey;
    private string upWord;
    private string downWord;
    private string leftWord;
    private string rightWord;
    public StartScene()
    {
        this.languageChooseShow = true;
    }
    public virtual void Start()
    {
        UnityEngine.Screen.showCursor = true;
        // The integer form of Random.Range excludes the upper bound, giving 0 to 3.
        this.whichKey = UnityEngine.Random.Range(0, 4);
    }
    //Update is called once per frame
    public virtual void Update()
    {
        // Value 0 selects the traditional-script Chinese strings, 1 the simplified-script strings
        // and 2 English. Any other value leaves the strings from the last matching frame. Because
        // TheLanguage.language starts at 2, the English strings are set until a button changes it.
        if (TheLanguage.language == 0)
        {
            this.environmentExplanation = "淩晨時分，你獨自一人來到了一片龍眼樹外的草叢。你不知道要做什麽，也不知道自己為什麽來到這裏。四處散發著野外濕潤的草香，還有那悠遠的未知的氣味。空氣也說不清是清新，還是壓抑。\n\n遠處，還有鳥鳴聲，那是淩晨時分鳥兒們的歌。而你在這裏，又是...？";
            this.startExplanation1 = "按 ";
            this.startExplanation2 = " 開始旅程... 否則將離開...";
            this.loadingWords = "加載中...";
            this.upWord = "上";
            this.downWord = "下";
            this.leftWord = "左";
            this.rightWord = "右";
        }
        else
        {
            if (TheLanguage.language == 1)
            {
                this.environmentExplanation = "凌晨时分，你独自一人来到了一片龙眼树外的草丛。你不知道要做什么，也不知道自己为什么来到这里。四处散发着野外湿润的草香，还有那悠远的未知的气味。空气也说不清是清新，还是压抑。\n\n远处，还有鸟鸣声，那是凌晨时分鸟儿们的歌。而你在这里，又是...？";
                this.startExplanation1 = "按 ";
                this.startExplanation2 = " 开始旅程... 否则将离开...";
                this.loadingWords = "加载中...";
                this.upWord = "上";
                this.downWord = "下";
                this.leftWord = "左";
                this.rightWord = "右";
            }
            else
            {
                if (TheLanguage.language == 2)
                {
                    this.environmentExplanation = "Forth under the dawn\'s light, you arrive in the mist. Taking a little breath, you scent the thick growth. Birds are tweeting, you perceive something. \n\nIs it a longan wood over there? You can\'t see it through the air. Is it the aim for which you have come here? Your have no clue but your search has to fare...";
                    this.startExplanation1 = "Press ";
                    this.startExplanation2 = " to start your journey... Or just leave...";
                    this.loadingWords = "Loading...";
                    this.upWord = "Up";
                    this.downWord = "Down";
                    this.leftWord = "Left";
                    this.rightWord = "Right";
                }
            }
        }
    }
    public virtual void OnGUI()
    {
        if (this.languageChooseShow)
        {
            // The three columns sit at a quarter, half and three quarters of the screen width,
            // minus 50. On a 1200-pixel-wide screen that is x = 250, 550 and 850. The text rows
            // start at one sixth of the height and at 2.2 sixths of it.
            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width/4 - 50, UnityEngine.Screen.height/6, 150, 240), "龍眼樹：\n龍眼，原產中國南方，栽培歷史可追溯到二千多年前的漢代。其果肉甘甜可口，且能入藥。乾龍眼通常稱為桂圓，也有部分地區不區分乾鮮，統稱龍眼或者桂園。");
            UnityEngine.GUI.Label(new UnityEngine.Rect(2*UnityEngine.Screen.width/4 - 50, UnityEngine.Screen.height/6, 150, 240), "龙眼树：\n龙眼，原产中国南方，栽培历史可追溯到二千多年前的汉代。其果肉甘甜可口，且能入药。干龙眼通常称为桂圆，也有部分地区不区分干鲜，统称龙眼或者桂园。");
            UnityEngine.GUI.Label(new UnityEngine.Rect(3*UnityEngine.Screen.width/4 - 50, UnityEngine.Screen.height/6, 150, 240), "LonganTree:\nDimocarpus longan, commonly known as the longan, is a tropical tree native to South and Southeast Asia, in the Indomalaya ecozone. It produces edible fruit.");
            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width/4 - 50, 2.2f*UnityEngine.Screen.height/6, 150, 300), "說明:\n遊戲前請確保周圍環境處於極暗的環境，且環境極其安靜，並將耳機或音響的音量調至較高而又不至於刺耳的程度。否則玩家可能在遊戲中感到不適且無法獲得最佳體驗。");
            UnityEngine.GUI.Label(new UnityEngine.Rect(2*UnityEngine.Screen.width/4 - 50, 2.2f*UnityEngine.Screen.height/6, 150, 300), "说明:\n游戏前请确保周围环境处于极暗的环境，且环境极其安静，并将耳机或音响的音量调至较高而又不至于刺耳的程度。否则玩家可能在游戏中感到不适且无法获得最佳体验。");
            UnityEngine.GUI.Label(new UnityEngine.Rect(3*UnityEngine.Screen.width/4 - 50, 2.2f*UnityEngine.Screen.height/6, 150, 300), "Tips:\nIt is highly recommened that you should start gaming in sheer dark and quietness, with the sound volume set to a somewhat high, yet still tolerable level. Take caution when you adjust the sound volume, as the ingame sound effects might be too disturbing if too loud, or too tame if too quiet - in either case the optimal gaming experience could not be provided.");
            // The buttons are checked as an else-if chain, so only one language can be taken in a
            // single GUI event. Each button also hides the first stage and shows the second.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width/4 - 50, 4*UnityEngine.Screen.height/5, 100, 30), "開始遊戲"))
            {
                TheLanguage.language = 0;
                this.languageChooseShow = false;
                this.environmentShow = true;
            }
            else
            {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(2*UnityEngine.Screen.width/4 - 50, 4*UnityEngine.Screen.height/5, 100, 30), "开始游戏"))
                {
                    TheLanguage.language = 1;
                    this.languageChooseShow = false;
                    this.environmentShow = true;
                }
                else
                {
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(3*UnityEngine.Screen.width/4 - 50, 4*UnityEngine.Screen.height/5, 100, 30), "Start Game"))
                    {
                        TheLanguage.language = 2;
                        this.languageChooseShow = false;
                        this.environmentShow = true;
                    }
                }
            }
        }
        // Only this flag gates the second stage; the first stage's flag is cleared by the same
        // click, so the two stages never show together after a choice.
        if (this.environmentShow)
        {
            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width/2 - 300, UnityEngine.Screen.height/3, 600, 300), this.environmentExplanation);
            // OnGUI runs once for each GUI event, several times a frame; the time counts on the
            // repaint alone.
            if (UnityEngine.Event.current.type == UnityEngine.EventType.Repaint)
            {
                this.startExplanationTime += UnityEngine.Time.deltaTime;
            }
            // Once loading is set, the next OnGUI pass draws the loading text and requests the
            // level instead of checking keys again.
            if (this.isLoading)
            {
                UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width/2 - 50, 2*UnityEngine.Screen.height/3, 300, 30), this.loadingWords);
                UnityEngine.Application.LoadLevel("LonganTree");
            }
            else
            {
                if (this.startExplanationTime > 10)
                {
                    // The prompt is built from a prefix, the direction word and a suffix, e.g. in
                    // English "Press " + "Up" + " to start your journey... Or just leave...".
                    UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width/2 - 120, 2*UnityEngine.Screen.height/3, 300, 30), this.startExplanation1 + this.startExplanation0 + this.startExplanation2);
                    if (this.whichKey == 0)
                    {
                        this.startExplanation0 = this.upWord;
                        // The required key is tested before the any-key test, so holding it wins
                        // even if other keys are held at the same time. GetKey is true for as long
                        // as the key is held.
                        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.UpArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.W))
                        {
                            this.isLoading = true;
                        }
                        else
                        {
                            // Input.anyKey is also true while a mouse button is held, so a click
                            // at this point quits as well.
                            if (UnityEngine.Input.anyKey)
                            {
                                UnityEngine.Application.Quit();
                            }
                        }
                    }
                    else
                    {
                        if (this.whichKey == 1)
                        {
                            this.startExplanation0 = this.downWord;
                            if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.DownArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.S))
                            {
                                this.isLoading = true;
                            }
                            else
                            {
                                if (UnityEngine.Input.anyKey)
                                {
                                    UnityEngine.Application.Quit();
                                }
                            }
                        }
                        else
                        {
                            if (this.whichKey == 2)
                            {
                                this.startExplanation0 = this.leftWord;
                                if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.A))
                                {
                                    this.isLoading = true;
                                }
                                else
                                {
                                    if (UnityEngine.Input.anyKey)
                                    {
                                        UnityEngine.Application.Quit();
                                    }
                                }
                            }
                            else
                            {
                                if (this.whichKey == 3)
                                {
                                    this.startExplanation0 = this.rightWord;
                                    if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.D))
                                    {
                                        this.isLoading = true;
                                    }
                                    else
                                    {
                                        if (UnityEngine.Input.anyKey)
                                        {
                                            UnityEngine.Application.Quit();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
