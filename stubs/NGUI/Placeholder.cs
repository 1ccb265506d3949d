// Stand-in for NGUI: filled by the build issue.
