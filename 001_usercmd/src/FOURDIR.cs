// The four skill directions that MathInterface.OnGetFourDir sends as a skill's Way (see Way).
public enum FOURDIR
{
    LEFT = 1,
    RIGHT = 2,
    UP = 3,
    DOWN = 4,
}
