/// <summary>
/// Chooses whether a group of tweens runs one after another or all at once.
/// </summary>
public enum TweenPlayType //播放方式，顺序播放 或者 同时播放
{
      InTurn      ,  //顺序播放
      ConCurrent  ,  //同时播放
}
