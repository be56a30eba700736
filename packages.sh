# Installs the Debian packages that run.sh and test.sh need when they are missing; both source it.
missing=""
for pkg in mono-devel libgdiplus xvfb xauth; do
  dpkg -s "$pkg" >/dev/null 2>&1 || missing="$missing $pkg"
done
if [ -n "$missing" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi
