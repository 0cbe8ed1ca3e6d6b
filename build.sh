#!/bin/sh
# Builds the solution and runs all tests (under Xvfb, since some tests open forms).
set -e
cd "$(dirname "$0")"
dotnet build TreedNote.slnx -nologo -v q -clp:ErrorsOnly
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$RUNNER" tests/bin/Debug/net48/Tests.dll -noshadow -parallel none | tee tests/bin/last-run.txt
awk '/Total: /{gsub(",","");for(i=1;i<=NF;i++){if($i=="Total:")t=$(i+1);if($i=="Failed:")f=$(i+1);if($i=="Errors:")e=$(i+1)}} END{print (t-f-e) " passed, " (f+e) " failed"; exit (t>0 && f+e==0)?0:1}' tests/bin/last-run.txt
