/// <summary>
/// Plain enums shared across the game: share-button states, change events for energy, gold nuggets
/// and silver coins, screen layers, game modes and share targets, compared or switched on by
/// callers.
/// </summary>
public enum ButtonShareState
{
    isClosed = 0,
    isIcon = 1,
    isShareWindows = 2,
}

public enum GameEventType
{
    NL_能量值变更消息 = 0,
    JK_金块值变更消息 = 1,
    YB_银币值变更消息 = 2,
}

public enum GameLayerMaskType
{
    /// <summary>
    /// Numbering starts at 1, so a default value of 0 matches no named layer.
    /// </summary>
    loading = 1,
    main = 2,
    signin = 3,
    pause = 4,
    POPUP1 = 5,
    POPUP2 = 6,
    POPUP3 = 7,
    POPUP4 = 8,
    POPUP5 = 9,
    POPUP6 = 10,
    POPUP7 = 11,
    POPUP8 = 12,
    POPUP9 = 13,
    SELFAD = 14,
}

public enum GameMode
{
    Classic = 0,
    Boom = 1,
    Blocks = 2,
    Challenge = 3,
    LClassic = 4,
    LBoom = 5,
    LBlocks = 6,
    LChallenge = 7,
}

public enum ShareType
{
    Native = 0,
    Facebook = 1,
    Twitter = 2,
    Whatsapp = 3,
}

/// <summary>
/// Same names and values as GameEventType, but a separate type, so passing values between them
/// needs a cast.
/// </summary>
public enum ____GameEventType
{
    NL_能量值变更消息 = 0,
    JK_金块值变更消息 = 1,
    YB_银币值变更消息 = 2,
}

/// <summary>
/// Without signin and pause, values from POPUP1 on differ from GameLayerMaskType, so casting by
/// number lands on different names.
/// </summary>
public enum ____GameLayerMaskType
{
    loading = 1,
    main = 2,
    POPUP1 = 3,
    POPUP2 = 4,
    POPUP3 = 5,
    POPUP4 = 6,
    POPUP5 = 7,
    POPUP6 = 8,
    POPUP7 = 9,
    POPUP8 = 10,
    POPUP9 = 11,
    SELFAD = 12,
}
