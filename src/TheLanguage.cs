using System;

[Serializable]
public class TheLanguage : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Static, so the choice outlives the scene change. 0 is traditional Chinese, 1 simplified, 2
    /// English.
    /// </summary>
    [NonSerialized()]
    public static int language = 2;
    public virtual void Start()
    {
    }
    //Update is called once per frame
    public virtual void Update()
    {
    }
}
