// Declarations of the game's own classes and members that no file defines yet, inferred from
// their callers (../shared/gaps.md lists the same, with every user). Nothing here is written:
// each body throws NotImplementedException, and each comment names the callers it came from.
// When a class is written for real, in its own file beside the game's code, it leaves this file;
// the game is whole when this file is gone.
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
// ---- FTUE / settings / debug


// MAIN-PARTIAL CGameFSM
