// The game difficulty a profile plays at (ProjectUserDetails_Template.DificultySetting; -1 = not chosen yet).
public enum Difficulty
{
    Easy = 0,
    Medium = 1,
    Hard = 2
}
