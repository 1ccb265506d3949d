// Stand-in for PlayMaker: filled by the build issue.
