// Indices into AudioManage.LstSounds (AudioManage.PlayButtonClick plays LstSounds[7]).
public enum StateSoundList
{
    buttonClickSound = 7
}
