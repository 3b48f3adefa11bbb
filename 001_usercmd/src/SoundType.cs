// Sound kinds that SoundData maps to clips: Bk "BG", Death "death", Explode "blast", Put "put",
// Buff "buff"; None stops the background music.
public enum SoundType
{
    None,
    Bk,
    Death,
    Explode,
    Put,
    Buff,
}
