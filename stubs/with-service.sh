#!/usr/bin/env bash
# Runs a command while the registration service stand-in (stubs/SWAuthServiceStub) listens at
# $SWAUTH_SERVICE (default http://127.0.0.1:8733); what the stand-in prints goes to
# $SWAUTH_SERVICE_LOG. The stand-in is stopped when the command ends.
set -u
export SWAUTH_SERVICE="${SWAUTH_SERVICE:-http://127.0.0.1:8733}"
export SWAUTH_SERVICE_LOG="${SWAUTH_SERVICE_LOG:-$(mktemp)}"
mono "$(dirname "$0")/SWAuthServiceStub/bin/Debug/net48/SWAuthServiceStub.exe" "$SWAUTH_SERVICE" > "$SWAUTH_SERVICE_LOG" 2>&1 &
pid=$!
trap 'kill $pid' EXIT
for _ in $(seq 100); do
  grep -q Listening "$SWAUTH_SERVICE_LOG" && break
  kill -0 $pid || exit 1
  sleep 0.2
done
"$@"
