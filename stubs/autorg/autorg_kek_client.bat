#!/bin/sh
# Plain stand-in for the kek autorg client (autorg_kek\autorg_kek_client.bat), a program that is
# not in this tree. A shell script, as WAngler runs it under Mono: it hands its arguments to the
# autorg stand-in beside WAngler.exe.
exec mono "$(dirname "$0")/../autorg.exe" "$@"
