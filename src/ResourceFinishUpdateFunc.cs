/// <summary>
/// Called once when the level data download has finished (ResourceUpdateBoardManager), e.g. to
/// enter the map that was waiting for it.
/// </summary>
public delegate void ResourceFinishUpdateFunc();
