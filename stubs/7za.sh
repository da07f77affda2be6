#!/bin/sh
# Stand-in for 7za.exe beside the launcher: hands its arguments on to Debian's 7za (p7zip-full),
# which does the work, with the backslashes of the Windows paths turned into slashes.
for argument; do shift; set -- "$@" "$(printf '%s' "$argument" | tr '\\' /)"; done
exec 7za "$@"
