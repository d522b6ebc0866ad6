#!/bin/sh
# A plain stand-in for Windows' Start Menu, so that OpenMe2OpenAll can run on Linux under Mono;
# it is no part of the program. It lays /ProgramData/Microsoft/Windows/Start Menu/Programs with two
# stand-in shortcuts, small executable scripts that say which program has started, and links the
# Windows-named folder in the current directory to that folder. Needs root, for /ProgramData.
set -e
programs="/ProgramData/Microsoft/Windows/Start Menu/Programs"
mkdir -p "$programs"
for name in Editor Rechner; do
	printf '#!/bin/sh\necho "Stand-in shortcut: %s has started."\n' "$name" > "$programs/$name.lnk"
	chmod +x "$programs/$name.lnk"
done
ln -sfn "$programs" 'C:\ProgramData\Microsoft\Windows\Start Menu\Programs'
